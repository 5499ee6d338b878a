/*
 * Declares a concrete condition that keeps every ConditionMold default.
 */
namespace AudioGame1
{
    using System.Runtime.CompilerServices;

    public class Condition : ConditionMold
    {
        public Condition()
        {
        }
    }
}
