// Stand-in for the Azure Notification Hubs SDK, which is not served here. It sends nothing over a
// network: each hub (connection string and path) keeps its registrations and the notifications it
// was asked to send in memory, for a caller in the same process to read.
using System.Collections.Concurrent;

namespace Microsoft.Azure.NotificationHubs
{
    public class RegistrationDescription
    {
        public RegistrationDescription(params string[] tags) => Tags = new HashSet<string>(tags);

        public ISet<string> Tags { get; set; }
    }

    public class NotificationOutcome
    {
        public long Success { get; set; }
        public long Failure { get; set; }
    }

    /// <summary>A notification the hub was asked to send: platform, payload and tag expression.</summary>
    public record SentNotification(string Platform, string Payload, string TagExpression);

    public class NotificationHubClient
    {
        private sealed class Hub
        {
            public readonly List<RegistrationDescription> Registrations = new();
            public readonly List<SentNotification> Sent = new();
        }

        private static readonly ConcurrentDictionary<(string, string), Hub> hubs = new();
        private readonly Hub hub;

        public NotificationHubClient(string connectionString, string notificationHubPath)
        {
            hub = hubs.GetOrAdd((connectionString, notificationHubPath), _ => new Hub());
        }

        public IReadOnlyList<RegistrationDescription> Registrations { get { lock (hub) return hub.Registrations.ToList(); } }

        public IReadOnlyList<SentNotification> SentNotifications { get { lock (hub) return hub.Sent.ToList(); } }

        public Task<RegistrationDescription> CreateRegistrationAsync(RegistrationDescription registration)
        {
            lock (hub) hub.Registrations.Add(registration);
            return Task.FromResult(registration);
        }

        public Task<IEnumerable<RegistrationDescription>> GetRegistrationsByTagAsync(string tag, int top)
        {
            lock (hub) return Task.FromResult<IEnumerable<RegistrationDescription>>(hub.Registrations.Where(r => r.Tags.Contains(tag)).Take(top).ToList());
        }

        public Task<NotificationOutcome> SendFcmV1NativeNotificationAsync(string jsonPayload, string tagExpression) => Send("fcmv1", jsonPayload, tagExpression);

        public Task<NotificationOutcome> SendAppleNativeNotificationAsync(string jsonPayload, string tagExpression) => Send("apple", jsonPayload, tagExpression);

        // Tag expressions are read as tags joined by "&&"; every tag must be on a registration.
        private Task<NotificationOutcome> Send(string platform, string payload, string tagExpression)
        {
            var tags = tagExpression.Split("&&", StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            lock (hub)
            {
                hub.Sent.Add(new SentNotification(platform, payload, tagExpression));
                return Task.FromResult(new NotificationOutcome { Success = hub.Registrations.Count(r => tags.All(r.Tags.Contains)) });
            }
        }
    }
}
