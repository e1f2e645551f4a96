/// <summary>
/// Plain data holder with an integer percent, a float rate value and four string settings, and no
/// logic.
/// </summary>
public class SlugFloodAttackParams
{
    public int PowerPercent { set; get; }
    public float FireRateDown { set; get; }

    public string CameraEffect { set; get; }
    public string StartEffect { set; get; }
    public string EndEffect { set; get; }
    public string BGM { set; get; }
}
