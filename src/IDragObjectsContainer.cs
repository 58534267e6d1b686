/// <summary>
/// Marks a container of draggable objects (C_ObjectsDragContainer).
/// </summary>
public interface IDragObjectsContainer
{
}
