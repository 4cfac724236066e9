namespace E
{
    public enum IUserPanel
    {
        /// <summary>
        /// None is 0, the value of an unset user panel field.
        /// </summary>
        None = 0,
        Index = 1
    }
}
