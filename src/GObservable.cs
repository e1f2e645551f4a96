/*
 * Keeps a list of observers and broadcasts updates, errors and completion to them in subscription
 * order. Subscribe appends an observer and returns an Unsubscriber that holds this same list, so
 * disposing it removes that observer here. Subclasses reach the list through Observers.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Unsubscriber.
/// </summary>
internal struct Unsubscriber<T> : IDisposable
{
    List<IGObserver<T>> _observers;
    IGObserver<T> _observer;

    /// <summary>
    /// Stores a reference to the observable's own list, so Dispose edits the live list.
    /// </summary>
    internal Unsubscriber(List<IGObserver<T>> observers, IGObserver<T> observer)
    {
        _observers = observers;
        _observer = observer;
    }

    public void Dispose()
    {
        // List.Remove drops only the first matching entry, so an observer subscribed twice needs
        // two disposals; a second Dispose after removal does nothing.
        _observers.Remove(_observer);
    }
}


/// <summary>
/// G observable. * ObserverPattern
/// </summary>
/// <example>
/// Component - > observer update etc.
/// </example>
/// <see cref="http://msdn.microsoft.com/en-us/library/dd990377.aspx"/>
/// <seealso cref="http://en.wikipedia.org/wiki/Observer_pattern">
/// </seealso> 
public class GObservable<T> : IGObservable<T>
{
    protected List<IGObserver<T>> Observers
    {
        get
        {
            return _observers;
        }
    }
    List<IGObserver<T>> _observers = new List<IGObserver<T>>();

    public void SendUpdate(T updateData)
    {
        // Subscribe accepts null, so null entries are skipped here and in SendError and
        // SendCompleted.
        foreach (var observer in _observers)
        {
            if (observer != null)
            {
                observer.OnUpdateObserverState(updateData);
            }
        }
    }

    public void SendError(Exception error)
    {
        foreach (var observer in _observers)
        {
            if (observer != null)
            {
                observer.OnError(error);
            }
        }
    }

    public void SendCompleted()
    {
        foreach (var observer in _observers)
        {
            if (observer != null)
            {
                observer.OnCompleted();
            }

        }
    }

    public IDisposable Subscribe(IGObserver<T> observer)
    {
        _observers.Add(observer);
        return new Unsubscriber<T>(_observers, observer);
    }


}
