namespace WeiDian.Model
{
    /// <summary>
    /// Reply of the phone-binding calls: state 1 on success, msg otherwise.
    /// </summary>
    public class Post_numModel
    {
        public int state { get; set; }
        public string msg { get; set; }
    }
}
