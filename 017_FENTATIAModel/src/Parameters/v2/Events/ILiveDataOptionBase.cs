namespace FENTATIA.Model.Parameters.v2.Events
{
    /// <summary>
    /// A live value of the option manager (updated parameters, a notified status, the state of a
    /// legacy function) carried by a <see cref="LiveDataOptionBaseEvent"/>.
    /// </summary>
    public interface ILiveDataOptionBase
    {
    }
}
