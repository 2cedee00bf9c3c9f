namespace DataDeal.IHDCheckDeal.IDAO
{
    /// <summary>
    /// Base entity contract shared by many DAOs. Save and Update return the entity to use
    /// afterwards.
    /// </summary>
    public interface IDAO<T>
    {
        T Save(T entity);
        T Update(T entity);
        void Del(T entity);
    }
}
