/// <summary>
/// Marks a scene held inside the one Unity scene (C_Scene).
/// </summary>
public interface IScene
{
}
