/// <summary>
/// Plain integer fields bundling score, stage, combo, reward and experience values for a result
/// display.
/// </summary>
public struct Result_UI_Value
{
    public int _bestScore;
    public int _currentScore;
    public int _currentStage;
    public int _maxCombo;
    public int _rewardGold;
    public int _rewardExp;
    public int _oldExp;
    public int _addExp;
}
