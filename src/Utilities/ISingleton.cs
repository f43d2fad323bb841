namespace Assets.Source.Utilities
{
    /// <summary>
    /// Keeps one instance of a master.
    /// </summary>
    public interface ISingleton
    {
        void singleton();
    }
}
