/*
 * Public-field data holder for a bend's two numbers, its angle and dRadial; the constructor sets
 * nothing.
 */
namespace Pelretec.Stress.StressInterface.assistent
{
	class assistBend : AssistantInfoBase
	{
        public int nNumberStart;
        public int nNumberEnd;
        public double dAngle;
        public double dRadial;

        public assistBend()
		{
		}
	}
}
