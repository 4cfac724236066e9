// Stand-in for ApplicationChrome (Android status and navigation bar states): there are no bars here, the states are only kept.
public static class ApplicationChrome
{
    public enum States { Visible, TranslucentOverContent, Hidden }

    public static States statusBarState { get; set; }
    public static States navigationBarState { get; set; }
}
