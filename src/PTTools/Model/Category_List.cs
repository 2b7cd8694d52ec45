namespace PTTools.Model
{
    /// <summary>
    /// Category list of a supplier site, as I_PtTools names it.
    /// </summary>
    public class Category_List
    {
    }
}
