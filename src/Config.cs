// The trial's state: m_bgt once its time is used up, cpt its length in seconds
public class Config
{
    public static bool m_bgt = false;
    public static float cpt = 1800.0f;
}
