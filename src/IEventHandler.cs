/// <summary>
/// Contract pairing a parameterless add step with its matching remove step.
/// </summary>
public interface IEventHandler
{
    void AddEventHandler();
    void RemoveEventHandler();
}
