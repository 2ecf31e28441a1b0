/*
 * Pool growth modes: increment or double, with INCREMENT as 0.
 */
namespace strange.extensions.pool.api
{
    public enum PoolInflationType
    {
        INCREMENT,
        DOUBLE
    }
}
