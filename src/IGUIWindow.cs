/// <summary>
/// Generic window contract with show, hide and typed preparation, plus separate init contract.
/// </summary>
public interface IGUIWindow<T>
{
    void Show();
    void Hide();
    void PrepareWindow(T parameter);
}

public interface IInitializable
{
    void Init();
}
