namespace DataDeal
{
    /// <summary>
    /// A rules class that is handed its Validate class before it is called.
    /// </summary>
    public interface IValidatenable<T>
    {
        void SetValidate(T validateClass);
    }
}
