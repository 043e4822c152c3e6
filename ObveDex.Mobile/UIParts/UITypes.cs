namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// How a BaseButton shows its icon and text.
    /// </summary>
    public enum ButtonType
    {
        Normal,
        Image,
        OneChar,
        MarkOnly,
    }

    /// <summary>
    /// Where a BaseButton's icon sits.
    /// </summary>
    public enum ImagePosition
    {
        Left,
        Center,
        CenterV,
    }

    /// <summary>
    /// What the OK button of a page says.
    /// </summary>
    public enum ButtonOKType
    {
        OK,
        OKPic,
        Next,
        NextPic,
        Next03,
        Calc,
        Record,
        Execute,
        MovePage,
        MoveOK,
        OfRemote,
        End,
        Close,
        Create,
    }

    /// <summary>
    /// What the Cancel button of a page says; None hides it.
    /// </summary>
    public enum ButtonCancelType
    {
        Cancel,
        None,
        Prev,
        Previous,
        PrevPic,
        PrevIcon2,
        Prev05,
        Back,
        BackMenu,
        Return,
        Esc,
        MenuEnd,
        EndAdd,
        Close,
        CloseAndMenuEnd,
        ConfigurationAndMenuEnd,
    }

    /// <summary>
    /// The instrument button of a page's foot: TS shows it, None hides it.
    /// </summary>
    public enum MapTsType
    {
        TS,
        None,
    }

    /// <summary>
    /// Which characters a text box takes: OneByte, SBCS and NotAllow refuse double-byte (non-ASCII) characters.
    /// </summary>
    public enum StringType
    {
        Both,
        OneByte,
        SBCS,
        NotAllow,
        TwoByte,
        Japanese,
        Enable,
    }
}
