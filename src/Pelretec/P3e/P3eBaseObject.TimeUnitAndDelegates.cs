/*
 * Defines a four-value time scale and callback types taking a P3eBaseObject or a DateTime.
 */
using System;

namespace Pelretec.P3e
{
    /// <summary>
    /// 时间单位
    /// </summary>
    public enum TimeUnit
    {
        Year,
        Month,
        Day,
        Hour
    };

    public delegate void SelectNodeEvent(P3eBaseObject node);
    public delegate void UpdateTimeEventHandler(DateTime time);
}
