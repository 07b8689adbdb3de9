/// <summary>
/// What F does to an item; every item class implements it through CameraMovement.Interact.
/// </summary>
public interface ItemInteract
{
    void Interact();
}
