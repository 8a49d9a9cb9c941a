/// <summary>
/// Where TsAdsManager puts the banner; it compares the value by name.
/// </summary>
public enum AMPosition { Top, Bottom }
