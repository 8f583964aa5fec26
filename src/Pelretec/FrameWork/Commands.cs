namespace Pelretec.FrameWork
{
    /// <summary>
    /// 出图命令: each is the PelretecEnum value its handler is registered under.
    /// </summary>
    public class Commands
    {
        public const PelretecEnum DRAW_AUTOISO = PelretecEnum.AutoIso;
        public const PelretecEnum SHOW_ISOUI = PelretecEnum.Iso;
        public const PelretecEnum DRAW_AUTOPLAN = PelretecEnum.AutoPlan;
    }
}
