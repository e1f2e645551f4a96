using System;

/// <summary>
/// Keeps the last data an observable sent, so a component can read it when it needs it instead of
/// handling every update. Subscribe drops the previous subscription; IsReceiving is true while
/// subscribed (or once data came) and false after the observable completes or fails.
/// </summary>
public class GObserver<T> : IGObserver<T>
{
	T _observerData;
	bool _isReceiving = false;
	IDisposable _unsubscriber;

	public T ObserverData
	{
		get { return _observerData; }
	}

	public bool IsReceiving
	{
		get { return _isReceiving; }
	}

	public void Subscribe(IGObservable<T> provider)
	{
		if (_unsubscriber != null)
		{
			_unsubscriber.Dispose();
			_unsubscriber = null;
		}
		_isReceiving = false;
		if (provider == null)
		{
			return;
		}
		_unsubscriber = provider.Subscribe(this);
		_isReceiving = true;
	}

	public void OnUpdateObserverState(T observerData)
	{
		_observerData = observerData;
		_isReceiving = true;
	}

	// The subscription is left in place here: the observable is still walking its list.
	public void OnError(Exception error)
	{
		_isReceiving = false;
	}

	public void OnCompleted()
	{
		_isReceiving = false;
	}
}
