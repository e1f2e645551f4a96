/*
 * Holds a team's integer id in a plain read-write property.
 */
using UnityEngine;

public class MSTeamInfo
{
    private int id;
    /// <summary>
    /// ID
    /// </summary>
    public int Id
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }
}
