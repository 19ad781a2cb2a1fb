/// <summary>
/// Holds four public integer values for other components to read; it has no behaviour of its own.
/// </summary>
public class WeaponStatScript : UnityEngine.MonoBehaviour
{
    public int pow;
    public int critChanceMod;
    public int ench;
    public int enchPt;
}
