/*
 * One inbox entry: event and ticket ids, a match id, a timestamp, an event type and message text,
 * plus a friend's label, id and image.
 */
using System;

    public class InBoxMessageModel
    {
        public string EventId { get; set; }
        public int MatchId { get; set; }
        public string TicketId { get; set; }
        public DateTime MessageTime { get; set; }
        public InBoxMessageTypeEnum EventType { get; set; }
        public string Message { get; set; }

        public string FriendNameLabel { get; set; }
        public string FriendPlayerIdContext { get; set; }
        public string FriendFBImage { get; set; }
    }
