using UnityEngine;

/// <summary>
/// Base object for MS System.
/// </summary>
public class MSObject : MonoBehaviour
{
    /// <summary>
    /// Base class that forwards Unity messages to protected virtual MS* hooks. Subclasses override
    /// the hooks instead of declaring Unity message methods.
    /// </summary>
    void OnEnable()
    {
        MSOnEnable();
    }

    /// <summary>
    /// Unity calls Awake before the first OnEnable, whatever order the wrappers are declared in.
    /// </summary>
    void Awake()
    {
        MSAwake();
    }

    void Start()
    {
        MSStart();
    }

    void Update()
    {
        MSUpdate();
    }

    void OnDisable()
    {
        MSOnDisable();
    }

    void FixedUpdate()
    {
        MSFixedUpdate();
    }

    void OnCollisionEnter(Collision other)
    {
        MSOnCollisionEnter(other);
    }

    void OnCollisionStay(Collision other)
    {
        MSOnCollisionStay(other);
    }

    void OnCollisionExit(Collision other)
    {
        MSOnCollisionExit(other);
    }

    void OnTriggerEnter(Collider other)
    {
        MSOnTriggerEnter(other);
    }

    void OnTriggerExit(Collider other)
    {
        MSOnTriggerExit(other);
    }

    void OnTriggerStay(Collider other)
    {
        MSOnTriggerStay(other);
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    virtual public void Initialize()
    {
    }

    /// <summary>
    /// Realease this instance.
    /// </summary>
    virtual public void Realease()
    {
    }

    virtual protected void MSOnEnable()
    {
    }

    virtual protected void MSOnDisable()
    {
    }

    virtual protected void MSStart()
    {
    }

    virtual protected void MSAwake()
    {
    }

    virtual protected void MSUpdate()
    {
    }

    virtual protected void MSFixedUpdate()
    {
    }

    virtual protected void MSOnTriggerExit(Collider other)
    {
    }

    virtual protected void MSOnTriggerEnter(Collider other)
    {
    }

    virtual protected void MSOnTriggerStay(Collider other)
    {
    }

    /// <summary>
    /// Raises the collision enter event.
    /// </summary>
    /// <param name="other">Other.</param>
    virtual protected void MSOnCollisionEnter(Collision other)
    {
    }

    /// <summary>
    /// Raises the collision stay event.
    /// </summary>
    /// <param name="other">Other.</param>
    virtual protected void MSOnCollisionStay(Collision other)
    {
    }

    /// <summary>
    /// Raises the collision exit event.
    /// </summary>
    /// <param name="other">Other.</param>
    virtual protected void MSOnCollisionExit(Collision other)
    {
    }
} 
