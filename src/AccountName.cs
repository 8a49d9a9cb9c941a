/// <summary>
/// The publisher account whose store page TsAdsManager.LoadMoreFun opens; compared by name.
/// </summary>
public enum AccountName { KidsFunStudio, DorralorStudio, DoctorsFunStudio, LittleChampStudio, Top3DGamers, ExtremeLogics, RenbeBex }
