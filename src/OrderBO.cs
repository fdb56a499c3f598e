/// <summary>
/// The items one customer asks for, in the order they are shown.
/// </summary>
public class OrderBO {
	public ItemBO[] items;
}
