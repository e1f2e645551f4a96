/*
 * Builds a dependency graph of attribute objects from a definition table and keeps their values
 * current for one unit. Init must run first: it probes each formula with a null unit, creates each
 * Attr indexed by id and by name, links parents and children from the formulas' child names, gives
 * every attribute an ROrder depth, lets each Attr sort its ancestors and fills attr_sorted.
 * Afterwards InitAll zeroes Adjust and Complex values, CalcAll evaluates every formula in
 * attr_sorted order, and SetAttr or AddAttr change one attribute and rerun its ordered ancestors'
 * formulas.
 */
using System;
using System.Collections.Generic;

public class AttrManager
{
    /// <summary>
    /// Both lookups hold the same Attr instances and are filled together, so an id or name used
    /// twice makes Dictionary.Add throw during Init.
    /// </summary>
    private Dictionary<int, Attr> attr_id_attrs;
    private Dictionary<string, Attr> attr_name_attrs;
    private List<Attr> attr_sorted;
    private bool has_attr_calculated;

    public AttrManager()
    {
    }

    public bool Init(AttrDefine[] attr_defines)
    {
        // init attributes attributes from attribute table
        attr_id_attrs = new Dictionary<int, Attr>();
        attr_name_attrs = new Dictionary<string, Attr>();
        attr_sorted = new List<Attr>();

        // creat attributes which are all store in AttrMananger
        InitAttr(attr_defines);

        // parse parent and child attributes
        Parse();

        // check whether any attributes in circulation dependency
        CheckRing();

        // sort and cluster ancestors
        SortAncestors();

        // check the formulas
        CheckFormulas();

        return true;
    }

    public void Clear()
    {
        attr_id_attrs.Clear();
        attr_name_attrs.Clear();
        attr_sorted.Clear();
    }

    public void Exit()
    {
        Clear();

        attr_id_attrs = null;
        attr_name_attrs = null;
        attr_sorted = null;
    }

    public bool InitAttr(AttrDefine[] attr_defines)
    {
        Attr attr = null;
        for (int i = 0; i < attr_defines.Length; ++i)
        {
            // In AttrUnit a null unit makes a combined formula record its input names into this
            // definition's children set and return 0, so this probe runs before the Attr is built
            // from the definition.
            if (attr_defines[i].formula != null)
            {
                attr_defines[i].formula(null);
            }
            attr = new Attr();
            attr.Init(attr_defines[i]);
            attr_id_attrs.Add(attr_defines[i].id, attr);
            attr_name_attrs.Add(attr_defines[i].name, attr);
        }

        return true;
    }

    /// <summary>
    /// Turns each formula's child names into object links: the parent gains the child in Children
    /// and the child gains the parent in Parents; names with no matching attribute are skipped.
    /// </summary>
    public void Parse()
    {  
        // collect parents and children
        Dictionary<string, HashSet<string>> attr_childrens = new Dictionary<string, HashSet<string>>();

        // extract attribute relations from formula params
        ExtractFormulaParams(attr_childrens);

        Attr parent_attr = null;
        Attr child_attr = null;
        foreach (KeyValuePair<string, HashSet<string>> children_pair in attr_childrens)
        {
            parent_attr = Get(children_pair.Key);
            if (parent_attr == null)
            {
                continue;
            }

            foreach (string child_name in children_pair.Value)
            {
                child_attr = Get(child_name);
                if (child_attr == null)
                {
                    continue;
                }

                parent_attr.Children.Add(child_attr);

                // save children and parents
                if (parent_attr.Name != child_attr.Name)
                {
                    // A self-reference stays in Children but is not made its own parent, so
                    // CheckNode's upward walk cannot recurse onto the same node forever.
                    child_attr.Parents.Add(parent_attr);
                }
            }
        }      
    }

    // extract attribute relationship from formula params
    public void ExtractFormulaParams(Dictionary<string, HashSet<string>> attr_childrens)
    {
        Attr attr = null;
        foreach(KeyValuePair<string, Attr> pair in attr_name_attrs)
        {
            attr = pair.Value;
            if (attr != null && attr.Formula != null)
            {
                attr_childrens.Add(attr.Name, attr.ChildrenNames);
            }
        }
    }

    // check ring
    public void CheckRing()
    {
        Attr attr = null;
        bool has_any_zero = false;
        List<Attr> path = new List<Attr>();
        // Rescans after every walk, since one walk changes ROrder on many nodes; each CheckNode
        // call leaves its node at 1 or more, so each pass clears at least one zero and the loop
        // ends.
        while (!has_any_zero)
        {
            has_any_zero = true;

            foreach (KeyValuePair<string, Attr> pair in attr_name_attrs)
            {
                attr = pair.Value;
                if (attr == null)
                {
                    continue;
                }
                if (attr.ROrder == 0)
                {
                    path.Clear();
                    CheckNode(attr, path);
                    has_any_zero = false;
                    break;
                }
            }
        }
    }

    // another way to solve round robin
    public void CheckNode(Attr attr, List<Attr> path)
    {
        // ROrder keeps the longest upward distance seen, the start counting as 1. With AttrUnit's
        // table, if ap is walked first it gets 1; a later walk from its input ap_b gives ap_b 1
        // and raises ap to max(2, 1) = 2.
        attr.ROrder = Math.Max(path.Count + 1, attr.ROrder);

        Attr node = null;
        string path_str = string.Empty;
        for (int i = 0; i < path.Count; ++i)
        {
            node = path[i];
            if (attr == null)
            {
                continue;
            }
            path_str += ".";
            path_str += attr.Name;
        }

        // path holds the chain from the start to this node, and its length sets each parent's
        // depth; removing the node afterwards restores it. Parents must form no cycle, as the walk
        // keeps no visited set.
        path.Add(attr);
        foreach (Attr parent in attr.Parents)
        {
            if (parent == null)
            {
                continue;
            }
            CheckNode(parent, path);
        }
        path.RemoveAt(path.Count - 1);
    }

    public void CheckFormulas()
    {
        attr_sorted.Clear();
        foreach (KeyValuePair<int, Attr> pair in attr_id_attrs)
        {
            attr_sorted.Add(pair.Value);
        }
        attr_sorted.Sort(Attr.Compare);

        Attr attr = null;
        for (int i = 0; i < attr_sorted.Count; ++i)
        {
            attr = attr_sorted[i];

            if (attr.Type == AttrType.Complex)
            {
            }
        }
    }

    public void SortAncestors()
    {
        Attr attr = null;
        foreach (KeyValuePair<string, Attr> pair in attr_name_attrs)
        {
            attr = pair.Value;
            if (attr == null)
            {
                continue;
            }
            attr.SortAncestors();
        }
    }

    /// <summary>
    /// Returns null for an unknown id instead of throwing; SetAttr and AddAttr then do nothing.
    /// </summary>
    public Attr Get(int id)
    {
        if (attr_id_attrs.ContainsKey(id))
        {
            return attr_id_attrs[id];
        }
        return null;
    }

    public Attr Get(string name)
    {
        if (attr_name_attrs.ContainsKey(name))
        {
            return attr_name_attrs[name];
        }
        return null;
    }

    // Set attribute
    public void SetAttr(MSUnitInfo ui, int id, double value)
    {
        Attr attr_ = Get(id);
        if (attr_ == null)
        {
            return;
        }

        // A formula attribute's passed value is overwritten by its formula result, so only plain
        // inputs keep it.
        attr_.Value = value;
        if (attr_ != null && attr_.Formula != null)
        { // complicated attribute
            attr_.Value = attr_.Formula(ui);
        }

        Attr ancestor = null;
        // Ancestors are recomputed in OrderedAncestors order with no null check on Formula, so
        // every listed ancestor must have one.
        for (int i = 0; i < attr_.OrderedAncestors.Count; ++i)
        {
            ancestor = attr_.OrderedAncestors[i];
            ancestor.Value = ancestor.Formula(ui);
        }
    }

    // Add attribute
    public void AddAttr(MSUnitInfo ui, int id, double value)
    {
        Attr attr_ = Get(id);
        if (attr_ == null)
        {
            return;
        }
        // Example: a stored 10 plus 5 calls SetAttr with 15, which also refreshes the ancestors.
        SetAttr(ui, id, attr_.Value + value);
    }

    /// <summary>
    /// Only Adjust and Complex attributes are zeroed; others keep their values and ui is not read.
    /// Always returns true.
    /// </summary>
    public bool InitAll(MSUnitInfo ui)
    {
        Attr attr = null;
        for (int i = 0; i < attr_sorted.Count; ++i)
        {
            attr = attr_sorted[i];
            if (attr == null)
            {
                continue;
            }

            if (attr.Type == AttrType.Adjust || attr.Type == AttrType.Complex)
            {
                attr.Value = 0.0f;
            }
        }

        return true;
    }

    /// <summary>
    /// Evaluates every formula once in attr_sorted order; attributes without a formula keep their
    /// values.
    /// </summary>
    public void CalcAll(MSUnitInfo ui)
    {
        Attr attr = null;
        for (int i = 0; i < attr_sorted.Count; ++i)
        {
            attr = attr_sorted[i];
            if (attr == null)
            {
                continue;
            }

            if (attr.Type == AttrType.Complex)
            {
            }

            if (attr.Formula != null)
            { // complicated attribute
                attr.Value = attr.Formula(ui);
            }
        }
        has_attr_calculated = true;
    }
}
