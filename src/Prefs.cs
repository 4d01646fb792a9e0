// Preferences data for playing the game
public class Prefs
{
    // Flow control of the start/stop functions
    public const int FlowNext = 0;
    public const int FlowDie = 1;

    // Width of screen
    public const int MenuWidth = 1024;
    /// <summary>
    /// The i-suffixed sizes are half the full ones: 512 x 384 against 1024 x 768.
    /// </summary>
    public const int MenuWidthi = 512;

    // Height of screen
    public const int MenuHeight = 768;
    public const int MenuHeighti = 384;

    // Board dimensions
    public const int nBoardWidth = 10;
    public const int nBoardPixelWidth = 600;
    public const int nBoardPixelHeight = 120;

    public const int nBoardTileHeight = 28;

    // Board offsets
    public const int nBoardOffx = 7;
    public const int nBoardOffxJapan = 12;
    public const int nBoardOffy = 9;

    // Starting tileType values
    public const int nTileMain = 3;

    // Fade values
    public const int nFadeTime = 2;
    public const int nFadeTimeOut = 2;
 
    // List of player name strings
    /// <summary>
    /// pl0 through plD run 0 to 13, so each value equals its place in the list.
    /// </summary>
    public const int pl0 = 0;
    public const int pl1 = 1;
    public const int pl2 = 2;
    public const int pl3 = 3;
    public const int pl4 = 4;
    public const int pl5 = 5;
    public const int pl6 = 6;
    public const int pl7 = 7;
    public const int pl8 = 8;
    public const int pl9 = 9;
    public const int plA = 10;
    public const int plB = 11;
    public const int plC = 12;
    public const int plD = 13;

    public const int nPlayerNameMax = 71;

    // List of menu string
    /// <summary>
    /// Several menu string constants below share values: stH and stI are both 27, stAB and stAZ 39,
    /// stAJ and stA4 41, stAR and stBB 43, stAV and stBF 44, stV and stBN 49.
    /// </summary>
    public const int st0 = 0;
    public const int st1 = 1;
    public const int st2 = 2;
    public const int st3 = 3;
    public const int st4 = 4;
    public const int st5 = 5;
    public const int st6 = 6;
    public const int st7 = 7;
    public const int st8 = 8;
    public const int st9 = 9;
    public const int stA = 10;
    public const int stB = 11;
    public const int stC = 12;
    public const int stD = 13;
    /// <summary>
    /// Values jump here from 13 to 24, and later from 38 to 48, so each value has to be read where
    /// it is declared, not counted on from its letter.
    /// </summary>
    public const int stE = 24;
    public const int stF = 25;
    public const int stG = 26;
    public const int stH = 27;
    public const int stI = 27;
    public const int stJ = 28;
    public const int stK = 29;
    public const int stL = 30;
    public const int stM = 31;
    public const int stN = 32;
    public const int stO = 33;
    public const int stP = 34;
    public const int stQ = 35;
    public const int stR = 36;
    public const int stS = 37;
    public const int stT = 38;
    public const int stU = 48;
    public const int stV = 49;
    public const int stW = 50;
    public const int stX = 51;
    public const int stY = 52;
    public const int stZ = 53;
    public const int staA = 54;
    public const int staB = 55;
    public const int staC = 56;
    public const int staD = 57;
    public const int staE = 58;
    public const int staF = 59;
    public const int staG = 60;
    public const int staH = 61;
    public const int staI = 62;
    public const int staJ = 63;
    public const int staK = 64;
    public const int staL = 65;
    public const int staM = 66;
    public const int staN = 67;
    public const int staO = 68;
    public const int staP = 69;
    public const int staQ = 70;
	
    public const int stz = 23;
    public const int stAB = 39;
    public const int stAF = 40;
    public const int stAJ = 41;
    public const int stAN = 42;
    public const int stAR = 43;
    public const int stAV = 44;
    public const int stAZ = 39;
    public const int stA0 = 45;
    public const int stA4 = 41;
    public const int stA8 = 46;
    public const int stBB = 43;
    public const int stBF = 44;
    public const int stBJ = 47;
    public const int stBN = 49;

    // Timings for screen transitions
    public const float fSlideInTime = 1.0f;
    public const float fSlideOutTime = 1.5f;
}
