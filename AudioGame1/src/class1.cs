/*
 * Declares a public class with no fields, properties or methods.
 */
namespace AudioGame1
{
    public class class1
    {
    }
}
