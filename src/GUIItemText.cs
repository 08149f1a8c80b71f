/// <summary>
/// A text item of a screen.
/// </summary>
public class GUIItemText : GUIItem {
}
