/*
 * Plain property bag for one suit entry: an id, a name, a count, six position ids and the text for
 * properties two through six. The shown code holds no logic.
 */
using UnityEngine;

public class ComponentSuitInfo
{
    public int SuitId { get; set; }
    public string SuitName { get; set; }
    public int SuitNum { get; set; }
    public int positionId1 { get; set; }
    public int positionId2 { get; set; }
    public int positionId3 { get; set; }
    public int positionId4 { get; set; }
    public int positionId5 { get; set; }
    public int positionId6 { get; set; }
    public string ActivateProperty2 { get; set; }
    public string ActivateProperty3 { get; set; }
    public string ActivateProperty4 { get; set; }
    public string ActivateProperty5 { get; set; }
    public string ActivateProperty6{ get; set; }
}
