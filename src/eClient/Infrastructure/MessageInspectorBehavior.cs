using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace eClient.Infrastructure
{
    public enum MessageInspectionType
    {
        BeforeSendRequest,
        AfterReceiveReply
    }

    /// <summary>
    /// Endpoint behavior that adds a client message inspector; OnMessageInspected receives the
    /// text of each request before it is sent and of each reply as it arrives.
    /// </summary>
    public class MessageInspectorBehavior : IEndpointBehavior
    {
        public event EventHandler<MessageInspectorArgs> OnMessageInspected;

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.ClientMessageInspectors.Add(new MessageInspector(this));
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private void Raise(MessageInspectionType type, ref Message message)
        {
            // A message can be read once: the inspector reads a buffered copy and hands on another.
            MessageBuffer buffer = message.CreateBufferedCopy(int.MaxValue);
            message = buffer.CreateMessage();
            OnMessageInspected?.Invoke(this, new MessageInspectorArgs
            {
                MessageInspectionType = type,
                Message = buffer.CreateMessage().ToString()
            });
        }

        private class MessageInspector : IClientMessageInspector
        {
            private readonly MessageInspectorBehavior _behavior;

            public MessageInspector(MessageInspectorBehavior behavior)
            {
                _behavior = behavior;
            }

            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                _behavior.Raise(MessageInspectionType.BeforeSendRequest, ref request);
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                _behavior.Raise(MessageInspectionType.AfterReceiveReply, ref reply);
            }
        }
    }
}
