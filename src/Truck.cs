/*
 * Describes the player's food truck and remembers its type and level through P31Prefs. The
 * no-argument constructor restores the saved pair, while the two-argument one sets a new pair and
 * saves it.
 */
using UnityEngine;
using Prime31;

public class Truck
{
    public Truck()
    {
        truckType = savedTruckType;
        truckUpgradeLevel = savedTruckLevel;
    }
    public Truck(TruckType type, int level)
    {
        truckType = type;
        savedTruckType = type;
        truckUpgradeLevel = level;
        savedTruckLevel = level;
    }

    public TruckType truckType = savedTruckType;
    public int truckUpgradeLevel = savedTruckLevel;

    private static TruckType savedTruckType
    {
        get
        {
            // The type is stored as its enum name, and a missing or empty value means HotDog. A
            // name that is not a TruckType makes Enum.Parse throw.
            if (P31Prefs.getString("savedTruckType") != null && P31Prefs.getString("savedTruckType") != string.Empty)
                return (TruckType)System.Enum.Parse(typeof(TruckType), P31Prefs.getString("savedTruckType"));
            else
                return TruckType.HotDog;
        }
        set
        {
            P31Prefs.setString("savedTruckType", value.ToString());
        }
    }

    private static int savedTruckLevel
    {
        get
        {
            return P31Prefs.getInt("savedTruckLevel", 1);
        }
        set
        {
            if (value < 1)
                P31Prefs.setInt("savedTruckLevel", 1);
            else
                P31Prefs.setInt("savedTruckLevel", value);
        }
    }
}
