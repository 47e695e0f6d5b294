/*
 * Checks Messager publishing for a handler that unsubscribes itself while a message is being
 * published, and checks that unsubscribing by owner removes only that owner's subscription for the
 * given message. It uses anonymous subscriptions and subscriptions tied to two owner objects.
 */
using System.Collections.Generic;
using WindowsStyle.EventCommunication;
using Xunit;

namespace WindowsStyle.Tests
{
    public class MessagerTests
    {
        /// <summary>
        /// This private enum is the type argument, so these subscriptions go through
        /// Messager&lt;Message&gt; rather than through any message type the application itself
        /// uses.
        /// </summary>
        private enum Message { Close, Refresh }

        [Fact]
        public void AHandlerThatUnsubscribesItselfLetsTheNextOneRunAndOnlyItsOwnSubscriptionsGo()
        {
            object Window = new object();
            object Panel = new object();
            List<string> Received = new List<string>();

            // Stored without a reference, as the controls' anonymous subscriptions are.
            Messager<Message>.Subscribe(Message.Refresh, arg => Received.Add("anonymous"));
            Messager<Message>.Subscribe(Message.Close, Window, arg =>
            {
                Received.Add("window");
                // The Window handler removes its own Close subscription while Close is being
                // published.
                Messager<Message>.Unsubscribe(Message.Close, Window);
            });
            Messager<Message>.Subscribe(Message.Close, Panel, arg => Received.Add("panel"));
            Messager<Message>.Subscribe(Message.Refresh, Panel, arg => Received.Add("panel refresh"));

            Messager<Message>.Publish(new MessagerArg<Message>(Message.Close));
            // Panel's Close handler must still run after Window has removed itself, which gives
            // the order window then panel.
            Assert.Equal(new[] { "window", "panel" }, Received);

            // Unsubscribe returns true here because Panel has a Refresh subscription to remove.
            Assert.True(Messager<Message>.Unsubscribe(Message.Refresh, Panel));
            Received.Clear();
            Messager<Message>.Publish(new MessagerArg<Message>(Message.Refresh));
            // Only the anonymous Refresh handler is left, since Panel's Refresh subscription was
            // removed and Window never subscribed to Refresh.
            Assert.Equal(new[] { "anonymous" }, Received);
        }
    }
}
