/*
 * Field-only record grouping an id, two names, a type, a formula and child strings, with no
 * behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttrDefine
{
    public int id;
    public string name;
    public string display_name;
    public AttrType type;
    public Attr.AttrFormula formula;
    /// <summary>
    /// Being a set, adding a duplicate child name leaves a single entry.
    /// </summary>
    public HashSet<string> children;
}
