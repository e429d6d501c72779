public class ActivityConst
{
    /// <summary>
    /// Matched against the template's id column when choosing the data class.
    /// </summary>
    public const int ActivityId_Flying = 1;
    public const int ActivityId_Tree = 2;
    
}
