/*
 * Internal tag for an answer's value kind: eUnkonw, eDouble or eString.
 */
namespace Pelretec.Catalogue.Interface
{
    internal enum AnswerType
    {
        eUnkonw = 0,
        eDouble = 1,
        eString = 2,
    }
}
