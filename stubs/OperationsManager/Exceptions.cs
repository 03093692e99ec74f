// Stand-in for the SCOM SDK's exceptions.
using System;

namespace Microsoft.EnterpriseManagement.Common
{
    /// <summary>
    /// Each exception here takes only a message, unlike the SDK's, which also have constructors
    /// that take an inner exception.
    /// </summary>
    public class EnterpriseManagementException : Exception
    {
        public EnterpriseManagementException(string message) : base(message) { }
    }

    public class ServerDisconnectedException : EnterpriseManagementException
    {
        public ServerDisconnectedException(string message) : base(message) { }
    }

    public class ServiceNotRunningException : EnterpriseManagementException
    {
        public ServiceNotRunningException(string message) : base(message) { }
    }

    public class UnauthorizedAccessEnterpriseManagementException : EnterpriseManagementException
    {
        public UnauthorizedAccessEnterpriseManagementException(string message) : base(message) { }
    }

    public class ManagementPackException : EnterpriseManagementException
    {
        public ManagementPackException(string message) : base(message) { }
    }

    public class ObjectNotFoundException : EnterpriseManagementException
    {
        public ObjectNotFoundException(string message) : base(message) { }
    }
}

namespace Microsoft.EnterpriseManagement.Common
{
    public class ObjectAlreadyExistsException : EnterpriseManagementException
    {
        public ObjectAlreadyExistsException(string message) : base(message) { }
    }
}
