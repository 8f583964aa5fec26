/*
 * Allowable-stress record that adds nothing to the base; only its NPos sequence identifies it.
 */
namespace Pelretec.Stress.StressInterface.assistent
{
    class assistAllow : AssistantInfoBase
    {
    }
}
