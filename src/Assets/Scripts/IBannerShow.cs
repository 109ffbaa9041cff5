/// <summary>
/// A UI part that makes room for the banner when AdManager shows it.
/// </summary>
public interface IBannerShow
{
    void OnBannerShow();
}
