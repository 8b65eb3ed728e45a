/// <summary>
/// Truck kinds, with None as the default value 0.
/// </summary>
public enum TruckType
{
	None,
	HotDog,
	IceCream,
	Chinese,
	Mexican
}
