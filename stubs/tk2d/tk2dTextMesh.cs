// Stand-in for 2D Toolkit: a text mesh (keeps its text, colour, scale and anchor; Commit takes
// the pending text as the shown one) and a camera anchor (places its transform at a corner, edge
// or centre of a camera's view). Nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    [SerializeField]
    private string _text = "";
    [SerializeField]
    private Color _color = Color.white;
    [SerializeField]
    private Vector3 _scale = Vector3.one;
    [SerializeField]
    private tk2dBaseSprite.Anchor _anchor = tk2dBaseSprite.Anchor.LowerLeft;

    public string text { get { return _text; } set { _text = value ?? ""; } }
    public Color color { get { return _color; } set { _color = value; } }
    public Vector3 scale { get { return _scale; } set { _scale = value; } }
    public tk2dBaseSprite.Anchor anchor { get { return _anchor; } set { _anchor = value; } }

    /// <summary>The text as of the last Commit.</summary>
    public string CommittedText { get; private set; }

    public void Commit()
    {
        CommittedText = _text;
    }
}

public class tk2dCameraAnchor : MonoBehaviour
{
    [SerializeField]
    private tk2dBaseSprite.Anchor anchor = tk2dBaseSprite.Anchor.UpperLeft;
    [SerializeField]
    private Camera _anchorCamera;

    public tk2dBaseSprite.Anchor AnchorPoint { get { return anchor; } set { anchor = value; } }

    public Camera AnchorCamera
    {
        get { return _anchorCamera; }
        set { _anchorCamera = value; }
    }

    void LateUpdate()
    {
        ForceUpdateTransform();
    }

    /// <summary>Moves the transform to the anchor's point of the camera's view, keeping its depth.</summary>
    public void ForceUpdateTransform()
    {
        Camera cam = _anchorCamera != null ? _anchorCamera : Camera.main;
        if (cam == null) return;

        int column = (int)anchor % 3, row = (int)anchor / 3;
        Vector3 position = transform.position;
        Vector3 viewport = new Vector3(column * 0.5f, row * 0.5f, cam.WorldToViewportPoint(position).z);
        Vector3 world = cam.ViewportToWorldPoint(viewport);
        transform.position = new Vector3(world.x, world.y, position.z);
    }
}
