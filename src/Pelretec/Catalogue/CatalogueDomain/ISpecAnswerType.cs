/*
 * Contract exposing numeric Answer and Maxanswer values and a text Tanswer.
 */
namespace Pelretec.Catalogue.CatalogueDomain
{
    public interface ISpecAnswerType
    {
        double Answer { get; set; }

        double Maxanswer { get; set; }

        string Tanswer { get; set; }
       
    }
}
