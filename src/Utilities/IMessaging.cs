namespace Assets.Source.Utilities
{
    /// <summary>
    /// Subscribes to and unsubscribes from the game's static events.
    /// </summary>
    public interface IMessaging
    {
        void subscribe();
        void unsubscribe();
    }
}
