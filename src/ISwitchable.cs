namespace DalraTix
{
    /// <summary>
    /// Something that can be pointed at another object of type T.
    /// </summary>
    public interface ISwitchable<T>
    {
        void SwitchTo(T someObject);
    }
}
