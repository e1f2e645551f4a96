/**
 * @file    FromCameraPositionUtil.cs
 * @brief	Camera 위치 기반으로  Position Utility 클래스.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

using Random = UnityEngine.Random;

/// <summary>
/// Works out view bounds and rows or columns of world positions for an orthographic camera on the
/// same object; every method reads _camera, which Awake fills, so calls must come after Awake.
/// </summary>
public class FromCameraPositionUtil : MonoBehaviour
{
    /// <summary>
    /// In the row methods Top and Bottom pick the top or bottom edge y; in the Horizontal methods
    /// the same values pick the left or right edge x. Center uses the camera's own coordinate in
    /// both.
    /// </summary>
    public enum EPositionAxis
    {
        Top,
        Center,
        Bottom,
    }

    private Camera _camera = null;

    ////////////////////////////////
    #region override functions

    private void Awake()
    {
        // Requires a Camera on this object; without one _camera stays null and every public method
        // fails.
        _camera = GetComponent<Camera>();
    }

    #endregion

    ////////////////////////////////
    #region public functions
    public void GetRandomPositions(float depthPos, EPositionAxis setYPos, 
        int count, ref Vector3[] outPositions, float gab = 0f)
    {
        Vector3 camPos = _camera.transform.position;

        Vector2 topLeft = GetTopLeft();
        Vector2 bottomRight = GetBottomRight();

        // Only the left bound moves inward by gab; the right bound stays at the edge. Example: a
        // view from x -8 to 8 with gab 2 draws x in [-6, 8].
        topLeft.x += gab;
        float resultYPos = 0f;

        if (setYPos == EPositionAxis.Top)
        {
            resultYPos = topLeft.y;
        }
        else if (setYPos == EPositionAxis.Bottom)
        {
            resultYPos = bottomRight.y;
        }
        else
        {
            resultYPos = camPos.y;
        }

        // outPositions is filled in place and must hold at least count elements; later elements
        // are left untouched. Each x is drawn on its own, so positions can repeat or overlap.
        for (int i = 0; i < count; ++i)
        {
            outPositions[i].x = Random.Range(topLeft.x, bottomRight.x);
            outPositions[i].y = resultYPos;
            outPositions[i].z = depthPos;
        }
    }

    public void GetPositions(float depthPos, EPositionAxis setYPos, 
        int count, ref Vector3[] outPositions)
    {
        Vector3 camPos = _camera.transform.position;

        Vector2 topLeft = GetTopLeft();
        Vector2 bottomRight = GetBottomRight();

        float resultYPos = 0f;

        if (setYPos == EPositionAxis.Top)
        {
            resultYPos = topLeft.y;
        }
        else if (setYPos == EPositionAxis.Bottom)
        {
            resultYPos = bottomRight.y;
        }
        else
        {
            resultYPos = camPos.y;
        }

        // Splitting the width into count + 1 equal steps keeps both edges empty. Example: left -6,
        // width 12 and count 3 give percent 0.25 and x values -3, 0, 3.
        float gab = bottomRight.x - topLeft.x;
        float percent = 1f / (count + 1);

        for (int i = 0; i < count; ++i)
        {
            outPositions[i].x = topLeft.x + gab * ((i + 1) * percent);
            outPositions[i].y = resultYPos;
            outPositions[i].z = depthPos;
        }
    }

    public void GetRandomHorizontalPositions(float depthPos, EPositionAxis setYPos, 
        int count, ref Vector3[] outPositions, float gab = 0f)
    {
        Vector3 camPos = _camera.transform.position;

        Vector2 topLeft = GetTopLeft();
        Vector2 bottomRight = GetBottomRight();

        // The gap is subtracted from the top y, moving it inward. Because bottomRight.y is below
        // topLeft.y, Random.Range still draws between the two bounds.
        topLeft.y -= gab;
        float resultXPos = 0f;

        if (setYPos == EPositionAxis.Top)
        {
            resultXPos = topLeft.x;
        }
        else if (setYPos == EPositionAxis.Bottom)
        {
            resultXPos = bottomRight.x;
        }
        else
        {
            resultXPos = camPos.x;
        }

        for (int i = 0; i < count; ++i)
        {
            outPositions[i].x = resultXPos;
            outPositions[i].y = Random.Range(topLeft.y, bottomRight.y);
            outPositions[i].z = depthPos;
        }
    }

    public void GetHorizontalPositions(float depthPos, EPositionAxis setAxis,
        int count, ref Vector3[] outPositions)
    {
        Vector3 camPos = _camera.transform.position;

        Vector2 topLeft = GetTopLeft();
        Vector2 bottomRight = GetBottomRight();

        float resultXPos = 0f;

        if (setAxis == EPositionAxis.Top)
        {
            resultXPos = topLeft.x;
        }
        else if (setAxis == EPositionAxis.Bottom)
        {
            resultXPos = bottomRight.x;
        }
        else
        {
            resultXPos = camPos.x;
        }

        // bottomRight.y is below topLeft.y, so gab is negative and the points run downward from
        // the top. Example: top 5, bottom -5 and count 4 give y values 3, 1, -1, -3.
        float gab = bottomRight.y - topLeft.y;
        float percent = 1f / (count + 1);

        for (int i = 0; i < count; ++i)
        {
            outPositions[i].x = resultXPos;
            outPositions[i].y = topLeft.y + gab * ((i + 1) * percent);
            outPositions[i].z = depthPos;
        }
    }

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        // Returns Unity viewport coordinates, where the visible area runs from 0 to 1 on x and y,
        // with z as the distance from the camera.
        return _camera.WorldToViewportPoint(position);
    }

    public Vector2 GetTopLeft()
    {
        Vector3 camPos = _camera.transform.position;

        // halfHeight holds orthographicSize * 2, the full view height, and halfWidth scales it by
        // the screen's width-to-height ratio, so the result assumes an orthographic camera.
        // Example: size 5 on a 1920 by 1080 screen with the camera at the origin gives (-8.89, 5)
        // here and (8.89, -5) from GetBottomRight.
        float halfHeight = _camera.orthographicSize * 2f;
        float halfWidth = halfHeight * ((float)Screen.width / Screen.height);

        Vector2 resultPos;
        resultPos.x = camPos.x - (halfWidth / 2.0f);
        resultPos.y = camPos.y + (halfHeight / 2.0f);

        return resultPos;
    }

    public Vector2 GetBottomRight()
    {
        Vector3 camPos = _camera.transform.position;

        float halfHeight = _camera.orthographicSize * 2f;
        float halfWidth = halfHeight * ((float)Screen.width / Screen.height);

        Vector2 resultPos;
        resultPos.x = camPos.x + (halfWidth / 2.0f);
        resultPos.y = camPos.y - (halfHeight / 2.0f);

        return resultPos;
    }

    public float GetHeight()
    {
        // The full visible height in world units; GetWidth multiplies the same value by the
        // screen's width-to-height ratio.
        return _camera.orthographicSize * 2f;
    }

    public float GetWidth()
    {
        float halfHeight = _camera.orthographicSize * 2f;
        return halfHeight * ((float)Screen.width / Screen.height);
    }

    #endregion
}
