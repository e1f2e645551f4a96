/*
 * Defines one node of a graph of attributes. Init fills a node from an AttrDefine and creates its
 * empty link sets. children_names holds child names only, so the Children and Parents sets are
 * filled in afterwards through their setters. Once parents are linked, SortAncestors collects
 * every transitive parent and orders them by ROrder using Compare. Clear empties all four
 * collections, and Exit also drops them, so the node needs Init again before further use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class Attr
{
	public delegate double AttrFormula(MSUnitInfo ui);

	private int id = -1;
	private string name;
	private string display_name;
	private AttrType type;
	private double value;
	public Attr.AttrFormula formula;
	private HashSet<string> children_names;
	private HashSet<Attr> children;
	private HashSet<Attr> parents;
	private List<Attr> ordered_ancestors;
	/// <summary>
	/// Sort key used by Compare, which puts SortAncestors output in ascending order. For example,
	/// ancestors with ROrder 5, 2 and 9 end up in the order 2, 5, 9.
	/// </summary>
	private int r_order;

	public Attr ()
	{

	}

	public Attr (Attr attr)
	{
		Copy(attr);
	}
	public int ID
	{
		get { return id; }
	}

	public string Name
	{
		get { return name; }
	}

	public double Value
	{
		get { return value; }
		set { this.value = value; }
	}
	
	public AttrType Type
	{
		get { return type; }
	}
	
	public AttrFormula Formula
	{
		get { return formula; }
	}
	
	public HashSet<string> ChildrenNames
	{
		get { return children_names; }
		set { children_names = value; }
	}
	
	public HashSet<Attr> Children
	{
		get { return children; }
		set { children = value; }
	}
	
	public HashSet<Attr> Parents
	{
		get { return parents; }
		set { parents = value; }
	}
	
	public List<Attr> OrderedAncestors
	{
		get { return ordered_ancestors; }
		set { ordered_ancestors = value; }
	}
	
	public int ROrder
	{
		get { return r_order; }
		set { r_order = value; }
	}

	/// <summary>
	/// Every linked Attr is replaced by a fresh node that copies it recursively. children_names is
	/// assigned rather than copied, so both nodes share the same name set.
	/// </summary>
	Attr Copy(Attr attr)
	{
		this.id = attr.id;
		this.name = attr.name;
		this.display_name = attr.display_name;
		this.type = attr.type;
		this.value = attr.value;
		this.formula = attr.formula;
		this.children_names = attr.children_names;
		this.children.Clear();
		Attr a = null;
		foreach (Attr attrTemp in attr.children)
		{
			a = new Attr();
			a.Copy(attrTemp);
			this.children.Add(a);
		}

		this.parents.Clear();
		foreach (Attr attrTemp in attr.parents)
		{
			a = new Attr();
			a.Copy(attrTemp);
			this.parents.Add(a);
		}

		this.ordered_ancestors.Clear();
		foreach (Attr attrTemp in attr.ordered_ancestors)
		{
			a = new Attr();
			a.Copy(attrTemp);
			this.ordered_ancestors.Add(a);
		}

		this.r_order = attr.r_order;

		return this;
	}

	public bool Init(AttrDefine attr_define)
	{
		id = attr_define.id;
		name = attr_define.name;
		display_name = attr_define.display_name;
		type = attr_define.type;
		formula = attr_define.formula;
		children = new HashSet<Attr>();
		parents = new HashSet<Attr>();
		ordered_ancestors = new List<Attr>();
	
		children_names = attr_define.children; // delay to cross-reference
		return true;
	}
	// clear all sets
	public void Clear()
	{
		children_names.Clear();
		children.Clear();
	
		parents.Clear();
	
		ordered_ancestors.Clear();
	}

	public void Exit()
	{
		Clear();
		children_names = null;
		children = null;
		parents = null;
		ordered_ancestors = null;
	}

	/// <summary>
	/// Ascending comparison on r_order; equal orders return 0, so ties keep no defined relative
	/// order after List.Sort.
	/// </summary>
	public static int Compare(Attr left, Attr right)
	{
		if (left.r_order < right.r_order)
			return -1;
		if (left.r_order == right.r_order)
			return 0;

		return 1;
	}

	public void SortAncestors()
	{
		// record the ancestors
		HashSet<Attr> anc = new HashSet<Attr>();
		
		// use queue to BFS the ancestors
		HashSet<Attr> queue = new HashSet<Attr>(); 
		HashSet<Attr> temSet = new HashSet<Attr>(); // process set
		
		queue.UnionWith(parents); // copy the parents set
		// This walks up one level of parents per pass. If A's parents are {B} and B's parents are
		// {C}, pass 1 adds B and queues C, pass 2 adds C and queues nothing, and then the loop
		// ends.
		while (queue.Count > 0)
		{
			anc.UnionWith(queue);
			
			// clear the temp set
			temSet.Clear();
			foreach (Attr q in queue)
			{
				temSet.UnionWith(q.parents);
			}
			
			// clear the queue
			queue.Clear();
			queue.UnionWith(temSet);
		}
		
		// sort the ancestors
		ordered_ancestors.Clear();
		ordered_ancestors.AddRange(anc);
		ordered_ancestors.Sort(Compare);
	}
}
