/*
 * Contract with a Question string, numeric Qualifier and Default, and string Tquestion, Tqualifier
 * and Tdefault properties.
 */
namespace Pelretec.Catalogue.CatalogueDomain
{
    public interface ISpecQuestionType
    {
        string Question { get; set; }

        double Qualifier { get; set; }

        double Default { get; set; }

        string Tquestion { get; set; }
        
        string Tqualifier { get; set; }
        
        string Tdefault { get; set; }
    }

}
