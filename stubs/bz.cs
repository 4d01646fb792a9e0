// Stand-in for bz, which hides the game's own strings: each method returns its own name, save the
// values that the plain code or a file format fixes.
public static class bz
{
    public static string A() { return nameof(A); }
    public static string aE() { return nameof(aE); }
    public static string aG() { return nameof(aG); }
    public static string ai() { return nameof(ai); }
    public static string aj() { return nameof(aj); }
    public static string aJ() { return nameof(aJ); }
    public static string ak() { return nameof(ak); }
    public static string aK() { return nameof(aK); }
    public static string aL() { return nameof(aL); }
    public static string Bi() { return nameof(Bi); }
    public static string BL() { return nameof(BL); }
    public static string Bl() { return nameof(Bl); }
    public static string R() { return nameof(R); }

    // The type that Menus asks the camera for
    public static string aN() { return nameof(LocaleHandler); }
    // The ScreenLogo method that its Start invokes
    public static string BM() { return "NextLogo"; }
    // ScreenLogo's logoPath and logoPrefix
    public static string BN() { return "/Data/logos/logo-"; }
    // The image and sound endings that WWW loads, and its scheme for files
    public static string Bn() { return ".png"; }
    public static string BO() { return ".jpg"; }
    public static string Bo() { return ".wav"; }
    public static string BP() { return ".ogg"; }
    public static string Bm() { return "file://"; }
}
