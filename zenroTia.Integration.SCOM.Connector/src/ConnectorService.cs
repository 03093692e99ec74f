/*
 * Declares an IConnectorService implementation whose only member is an empty constructor.
 */
namespace zenroTia.Integration.SCOM.Connector
{
    internal class ConnectorService : IConnectorService
    {
        public ConnectorService()
        {
        }
    }
}
