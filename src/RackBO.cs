/// <summary>
/// A named rack of items; rackName starts empty rather than null.
/// </summary>
public class RackBO {
	public string rackName=string.Empty;
	public ItemBO[] items;
}
