/*
 * Builds column tags through two factories, as the constructor is private: answer tags require a
 * value and keep the caller's question index, while reference attribute tags are optional and get
 * index -1.
 */
namespace Pelretec.SpecTransaction.EditService
{
    public sealed class TagOfColumnSpcoInSpec : TagOfColumn
    {
        public int QuestionIndex
        {
            get { return m_nQuestionIndex; }
        }
        private int m_nQuestionIndex = 0;
        public string Question
        {
            get { return m_strQuestion; }
        }
        private string m_strQuestion = string.Empty;
        
        private TagOfColumnSpcoInSpec(string strDes, bool bNotNull,string strQ,int nIndex)
            :base(strDes,bNotNull)
        {
            m_strQuestion = strQ;
            m_nQuestionIndex = nIndex;
            // Tag holds the same string as Question, so code that reads only the base Tag still
            // gets the question or property name.
            this.Tag = strQ;
        }
        public static TagOfColumnSpcoInSpec CreateSpecAnswerTag(string strQuestion, string strDescription,int nIndex)
        {
            return new TagOfColumnSpcoInSpec(strDescription,true,strQuestion,nIndex);
        }
        public static TagOfColumnSpcoInSpec CreateSpcoRefAttTag(string strPropertyName, string strDescription)
        {
            // The property name is stored as Question.
            return new TagOfColumnSpcoInSpec(strDescription, false, strPropertyName, -1);
        }
    }
}
