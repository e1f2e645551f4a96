// Stand-in for 2D Toolkit: sprites. A sprite keeps its collection, sprite id, colour, scale,
// flip, anchor (tiled sprites) and sorting order, and works out its bounds from the sprite's
// definition; Build hands the sprite's material to the renderer. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public abstract class tk2dBaseSprite : MonoBehaviour, tk2dRuntime.ISpriteCollectionForceBuild
{
    public enum Anchor
    {
        LowerLeft,
        LowerCenter,
        LowerRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        UpperLeft,
        UpperCenter,
        UpperRight,
    }

    [SerializeField]
    private tk2dSpriteCollectionData collection;
    [SerializeField]
    protected Color _color = Color.white;
    [SerializeField]
    protected Vector3 _scale = Vector3.one;
    [SerializeField]
    protected int _spriteId;
    [SerializeField]
    protected int renderLayer;

    public BoxCollider2D boxCollider2D;
    public List<PolygonCollider2D> polygonCollider2D = new List<PolygonCollider2D>(1);
    public List<EdgeCollider2D> edgeCollider2D = new List<EdgeCollider2D>(1);
    public BoxCollider boxCollider;
    public MeshCollider meshCollider;
    public Vector3[] meshColliderPositions;
    public Mesh meshColliderMesh;

    public tk2dSpriteCollectionData Collection
    {
        get { return collection; }
        set
        {
            collection = value;
            Build();
        }
    }

    public Color color
    {
        get { return _color; }
        set { _color = value; }
    }

    public Vector3 scale
    {
        get { return _scale; }
        set
        {
            if (_scale == value) return;
            _scale = value;
            Build();
        }
    }

    /// <summary>The renderer's sorting order (kept on the sprite when it has no renderer).</summary>
    public int SortingOrder
    {
        get
        {
            Renderer r = GetComponent<Renderer>();
            return r != null ? r.sortingOrder : renderLayer;
        }
        set
        {
            renderLayer = value;
            Renderer r = GetComponent<Renderer>();
            if (r != null) r.sortingOrder = value;
        }
    }

    public bool FlipX
    {
        get { return _scale.x < 0; }
        set { scale = new Vector3(Mathf.Abs(_scale.x) * (value ? -1 : 1), _scale.y, _scale.z); }
    }

    public bool FlipY
    {
        get { return _scale.y < 0; }
        set { scale = new Vector3(_scale.x, Mathf.Abs(_scale.y) * (value ? -1 : 1), _scale.z); }
    }

    /// <summary>Setting an id the collection does not hold is refused with an error logged.</summary>
    public int spriteId
    {
        get { return _spriteId; }
        set
        {
            if (value == _spriteId) return;
            if (collection != null && !collection.IsValidSpriteId(value))
            {
                Debug.LogError("tk2dBaseSprite: sprite id " + value + " is not in " + collection.name);
                return;
            }
            _spriteId = value;
            Build();
        }
    }

    public tk2dSpriteDefinition CurrentSprite
    {
        get
        {
            if (collection == null || _spriteId < 0 || _spriteId >= collection.inst.spriteDefinitions.Length) return null;
            return collection.inst.spriteDefinitions[_spriteId];
        }
    }

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }

    /// <summary>False (with an error logged) when the collection has no sprite of that name.</summary>
    public bool SetSprite(string spriteName)
    {
        int id = collection == null ? -1 : collection.GetSpriteIdByName(spriteName, -1);
        if (id == -1)
        {
            Debug.LogError("tk2dBaseSprite: sprite '" + spriteName + "' not found");
            return false;
        }
        SetSprite(id);
        return true;
    }

    public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
    {
        collection = newCollection;
        _spriteId = -1;
        SetSprite(newSpriteId);
    }

    public bool SetSprite(tk2dSpriteCollectionData newCollection, string spriteName)
    {
        collection = newCollection;
        return SetSprite(spriteName);
    }

    /// <summary>Collections are built one texel to one pixel, so pixel-perfect is unit scale (flips kept).</summary>
    public void MakePixelPerfect()
    {
        scale = new Vector3(_scale.x < 0 ? -1 : 1, _scale.y < 0 ? -1 : 1, _scale.z < 0 ? -1 : 1);
    }

    /// <summary>Hands the current sprite's material to the renderer and refits the box collider.</summary>
    public virtual void Build()
    {
        tk2dSpriteDefinition def = CurrentSprite;
        Renderer r = GetComponent<Renderer>();
        if (r != null && def != null && def.material != null) r.sharedMaterial = def.material;
        if (boxCollider != null)
        {
            Bounds b = GetUntrimmedBounds();
            boxCollider.center = new Vector3(b.center.x, b.center.y, boxCollider.center.z);
            boxCollider.size = new Vector3(b.size.x, b.size.y, boxCollider.size.z);
        }
    }

    public int GetSpriteIdByName(string name)
    {
        return collection == null ? 0 : collection.GetSpriteIdByName(name);
    }

    /// <summary>Local bounds: the sprite's mesh bounds times scale.</summary>
    public virtual Bounds GetBounds()
    {
        tk2dSpriteDefinition def = CurrentSprite;
        return def == null ? new Bounds() : ScaleBounds(def.GetBounds());
    }

    public virtual Bounds GetUntrimmedBounds()
    {
        tk2dSpriteDefinition def = CurrentSprite;
        return def == null ? new Bounds() : ScaleBounds(def.GetUntrimmedBounds());
    }

    protected Bounds ScaleBounds(Bounds b)
    {
        Vector3 center = Vector3.Scale(b.center, _scale);
        Vector3 size = Vector3.Scale(b.size, _scale);
        return new Bounds(center, new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)));
    }

    /// <summary>Pushes the bounds back in z by the render layer so higher layers sort in front.</summary>
    public static Bounds AdjustedMeshBounds(Bounds bounds, int renderLayer)
    {
        Vector3 center = bounds.center;
        center.z = -renderLayer * 0.01f;
        bounds.center = center;
        return bounds;
    }

    public tk2dSpriteDefinition GetCurrentSpriteDef()
    {
        return CurrentSprite;
    }

    /// <summary>Moves the bounds' min by dMin and max by dMax, through scale and position.</summary>
    public virtual void ReshapeBounds(Vector3 dMin, Vector3 dMax)
    {
        Bounds old = GetUntrimmedBounds();
        Vector3 oldSize = old.size;
        Vector3 newSize = oldSize + dMax - dMin;
        Vector3 factor = new Vector3(oldSize.x != 0 ? newSize.x / oldSize.x : 1, oldSize.y != 0 ? newSize.y / oldSize.y : 1, 1);
        scale = Vector3.Scale(_scale, factor);
        Vector3 shift = old.min + dMin - GetUntrimmedBounds().min;
        transform.localPosition += transform.localRotation * shift;
    }

    public void EditMode__CreateCollider()
    {
        CreateSimpleBoxCollider();
    }

    /// <summary>Adds (or reuses) a BoxCollider fitted to the sprite's bounds.</summary>
    public void CreateSimpleBoxCollider()
    {
        if (boxCollider == null)
        {
            boxCollider = GetComponent<BoxCollider>();
            if (boxCollider == null) boxCollider = gameObject.AddComponent<BoxCollider>();
        }
        Build();
    }

    public bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection)
    {
        return collection == spriteCollection;
    }

    public void ForceBuild()
    {
        Build();
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

/// <summary>A sprite repeated over dimensions (in pixels), placed by its anchor.</summary>
public class tk2dTiledSprite : tk2dBaseSprite
{
    [SerializeField]
    private Vector2 _dimensions = new Vector2(50, 50);
    [SerializeField]
    private Anchor _anchor = Anchor.LowerLeft;
    [SerializeField]
    private bool _createBoxCollider;

    public Vector2 dimensions
    {
        get { return _dimensions; }
        set
        {
            if (value == _dimensions) return;
            _dimensions = value;
            Build();
        }
    }

    public Anchor anchor
    {
        get { return _anchor; }
        set
        {
            if (value == _anchor) return;
            _anchor = value;
            Build();
        }
    }

    public bool CreateBoxCollider
    {
        get { return _createBoxCollider; }
        set
        {
            if (value == _createBoxCollider) return;
            _createBoxCollider = value;
            Build();
        }
    }

    public override void Build()
    {
        if (_createBoxCollider && boxCollider == null)
        {
            boxCollider = GetComponent<BoxCollider>();
            if (boxCollider == null) boxCollider = gameObject.AddComponent<BoxCollider>();
        }
        base.Build();
    }

    /// <summary>dimensions in texels times the texel size and scale, offset so the anchor is at the origin.</summary>
    public override Bounds GetBounds()
    {
        tk2dSpriteDefinition def = CurrentSprite;
        Vector2 texel = def == null ? Vector2.one : def.texelSize;
        Vector3 size = new Vector3(_dimensions.x * texel.x, _dimensions.y * texel.y, 0);
        int column = (int)_anchor % 3, row = (int)_anchor / 3;
        Vector3 center = new Vector3(size.x * (0.5f - column * 0.5f), size.y * (0.5f - row * 0.5f), 0);
        return ScaleBounds(new Bounds(center, size));
    }

    public override Bounds GetUntrimmedBounds()
    {
        return GetBounds();
    }

    /// <summary>Tiled sprites reshape by changing dimensions rather than scale.</summary>
    public override void ReshapeBounds(Vector3 dMin, Vector3 dMax)
    {
        Bounds old = GetBounds();
        Vector3 oldSize = old.size;
        Vector3 newSize = oldSize + dMax - dMin;
        dimensions = new Vector2(oldSize.x != 0 ? _dimensions.x * newSize.x / oldSize.x : _dimensions.x,
                                 oldSize.y != 0 ? _dimensions.y * newSize.y / oldSize.y : _dimensions.y);
        Vector3 shift = old.min + dMin - GetBounds().min;
        transform.localPosition += transform.localRotation * shift;
    }
}
