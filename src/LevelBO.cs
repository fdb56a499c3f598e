/// <summary>
/// Plain level settings: number of customers, items per customer, and racks.
/// </summary>
public class LevelBO {
	public int totalCustomers;
	public int itemsPerCustomer;
	public RackBO[] racks;
}
