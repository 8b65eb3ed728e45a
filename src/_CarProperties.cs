/// <summary>
/// Serializable settings of one truck, as FirstScene fills them: name, _CarNumbInGarage, _IAP_id,
/// health and unlock flags, then min-max pairs of earnings and serving range for levels 1 to 3.
/// </summary>
[System.Serializable]
public class _CarProperties
{
	public string _CarName;
	public int _CarNumbInGarage;
	public string _IAP_id;
	public int CoinValue;
	public int CarPayOff;
	public int _Health;
	public bool _IsCarUnlocked;
	public bool _UnlockByCoin;
	public bool _UnlockByIAP;
	public bool _UnlockByLevel;
	public string _UnlockByLevelText;
	public int EarnMinLvl1, EarnMaxLvl1;
	public int EarnMinLvl2, EarnMaxLvl2;
	public int EarnMinLvl3, EarnMaxLvl3;
	public int servingRangeMinLvl1, servingRangeMaxLvl1;
	public int servingRangeMinLvl2, servingRangeMaxLvl2;
	public int servingRangeMinLvl3, servingRangeMaxLvl3;
}
