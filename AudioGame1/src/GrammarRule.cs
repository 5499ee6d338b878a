namespace AudioGame1
{
    /// <summary>
    /// One piece a NameGrammar builds names from: Body is the text, Type says where in a name it
    /// may go.
    /// </summary>
    public class GrammarRule
    {
        private string body;
        private GrammarRuleTypes type;

        public GrammarRule(string Body, GrammarRuleTypes Type)
        {
            body = Body;
            type = Type;
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        public GrammarRuleTypes Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
