namespace AlhenaUINet.Wrapper
{
    /// <summary>
    /// The identifier under which the store groups this machine's downloads.
    /// </summary>
    public partial class Identification
    {
        /// <summary>
        /// The universal unique id shared by every user of this machine ("null" when it could not
        /// be read or created).
        /// </summary>
        public string GetGroupIdentifier()
        {
            return _Values[_UUID];
        }
    }
}
