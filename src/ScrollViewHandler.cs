/*
 * Component that owns a ReUsingCellsVer for its own game object and defers all work to Update by
 * means of flags. InitCellHandler, DataUpdate and ResetPosition only store the count and raise a
 * flag; a later Update creates the recycler, pushes the data, or resets the position once more
 * than 0.2 seconds have built up. Subclasses implement SetView, which becomes the recycler's cell
 * delegate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class ScrollViewHandler : MonoBehaviour 
{
	
	public GameObject _myCell;
	public UIGrid _scGrid;
	public int _dataCount;

	protected ReUsingCellsVer reUsingCell;
	private bool _needToInitCellHandler;
	private bool _needDataUpdate;
	private bool _needReset;
	private float _delayReset;
	
		
	protected virtual void Start () 
	{		
		
	}

	

	/// <summary>
	/// The recycler is ticked before the flags are handled, so one created in this call first
	/// updates on the next frame. A pending data update runs before a pending reset, and the reset
	/// waits until the data update is done.
	/// </summary>
	protected virtual void Update()
    {
        if (reUsingCell != null)
        {
            reUsingCell.Update();
        }
        if (_needToInitCellHandler)
        {
            reUsingCell = new ReUsingCellsVer(gameObject, _myCell, _dataCount, SetView, _scGrid);
            _needToInitCellHandler = false;
        }
        if (reUsingCell != null)
        {
            if (_needDataUpdate)
            {
                reUsingCell.DataUpdate(_dataCount);
                _needDataUpdate = false;
            }
            else if (_needReset)
            {
                _delayReset += Time.deltaTime;
                if (_delayReset > 0.2f)
                {
                    reUsingCell.ResetPosition(_dataCount);
                    _needReset = false;
                }
            }
		}
	}
	
	public abstract void SetView(GameObject cell, int dataIndex);
	
	protected void InitCellHandler(int dataCount)
	{
        _dataCount = dataCount;
        _needToInitCellHandler = true;
    }
	
	public virtual void DataUpdate(int dataCount) 
	{	
        _dataCount = dataCount;
        _needDataUpdate = true;
		
		// _myCell is only the template the cells are cloned from, so it is hidden once data
		// arrives.
		if(_myCell){
			_myCell.gameObject.SetActive( false );
		}
	}

    IEnumerator delayReset()
    {
        yield return new WaitForEndOfFrame();
        if (reUsingCell != null)
        {
            reUsingCell.OnAcviveCells(false);
        }
        yield return new WaitForSeconds(0.02f);
        if (reUsingCell != null)
        {
            reUsingCell.OnAcviveCells(true);
        }
        yield return new WaitForSeconds(0.02f);
        _needReset = true;
    }

    public virtual void ResetPosition(int dataCount)
    {
        _delayReset = 0.0f;
        _needReset = true;
    }

}
