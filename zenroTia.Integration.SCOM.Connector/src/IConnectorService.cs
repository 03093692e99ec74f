namespace zenroTia.Integration.SCOM.Connector
{
    /// <summary>
    /// The connector service's contract; it has no members.
    /// </summary>
    internal interface IConnectorService
    {
    }
}
