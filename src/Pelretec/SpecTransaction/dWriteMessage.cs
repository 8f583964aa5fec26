/*
 * Defines flag enums for message category and output targets, and a callback that carries both
 * along with the text.
 */
using System;

namespace Pelretec.SpecTransaction
{
    [Flags]
    public enum InfoType
    {
        eException = 0x01,
        eDatabaseError = 0x02,
        eTransactionInfo = 0x04,
        eCommon = 0x08
    }

    [Flags]
    public enum WriteType
    {
        eStatus = 0x01,
        eOutputForm = 0x02,
        eMainFormTital = 0x04,
        /// <summary>
        /// eBoth is 0x03, meaning status plus output form, without eMainFormTital.
        /// </summary>
        eBoth = eStatus| eOutputForm
    }

    public delegate void dWriteMessage(WriteType eType, InfoType eInfoType, string strMessage);
}
