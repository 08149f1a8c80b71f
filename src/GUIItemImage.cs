/// <summary>
/// An image item of a screen.
/// </summary>
public class GUIItemImage : GUIItem {
}
