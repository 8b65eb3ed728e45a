/*
 * A serializable container of public fields with no behaviour, filled by field name during
 * deserialization.
 */
namespace LanleRex{

	[System.Serializable]
    public class WorldClock
    {
        public string currentDateTime;
        public string utcOffset;
        public string dayOfTheWeek;
        public string timeZoneName;
        public long currentFileTime;
        public string ordinalDate;
        public string serviceResponse;

    }
}
