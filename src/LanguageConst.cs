/// <summary>
/// Numeric language identifier, equal to GameManager.languageVersion.
/// </summary>
public class LanguageConst
{
    public const int SIMPLIFIEDCHINESE= 1;
}
