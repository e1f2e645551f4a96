/// <summary>
/// Removes existing controllers, then adds and returns a new ItemController.
/// </summary>
public class ItemControllerBinder : MSControllerBinderBase
{
    public override MSControllerBase Bind()
    {
        DestroyAllExistingControllers();
        return gameObject.AddComponent<ItemController>();
    }
}
