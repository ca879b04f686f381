namespace PrilaDex.JPK.ApplicationLayer.Interface
{
    public interface IAuthorizationDataProvider
    {
        /// <summary>
        /// Lets the user complete the data; true when it was completed and passed validation.
        /// </summary>
        bool? CompleteAuthorizationData(string purpose, IAuthorizationData authorizationData);
    }
}
