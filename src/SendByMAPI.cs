/*
 * Builds a Simple MAPI message from a subject, a body and the paths added through AddAttachment,
 * and passes it to MAPISendMail in MAPI32.DLL so the mail client opens it in its compose window.
 * The attachment descriptors are written one after another into a block of unmanaged memory. That
 * block lives only for the call and is released in the finally block. A result of success or user
 * abort is returned to the caller, and any other code becomes an InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Notes_Keeper
{
    /// <summary>
    /// Hands a mail to the system's mail client through Simple MAPI, which opens it for the user to
    /// address and send. Throws when no client takes it, so the callers fall back to a mailto: link.
    /// </summary>
    class SendByMAPI
    {
        /// <summary>
        /// These are Simple MAPI flag and result values. LOGON_UI lets the client ask for a logon,
        /// DIALOG shows the compose window, and a result of 1 means the user closed that window
        /// without sending.
        /// </summary>
        const uint MAPI_LOGON_UI = 0x1, MAPI_DIALOG = 0x8, SUCCESS_SUCCESS = 0, MAPI_USER_ABORT = 1;

        readonly List<string> attachments = new List<string>();

        public void AddAttachment(string path)
        {
            attachments.Add(path);
        }

        public int SendMailPopup(string subject, string body)
        {
            var message = new MapiMessage { subject = subject, noteText = body, fileCount = attachments.Count };
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            // With no attachments, files stays null and fileCount is 0. Otherwise the block holds
            // fileCount descriptors of size bytes each, laid out as the array MAPI reads.
            message.files = attachments.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(size * attachments.Count);
            try
            {
                for (int i = 0; i < attachments.Count; i++)
                    Marshal.StructureToPtr(new MapiFileDesc { position = -1, path = attachments[i], name = Path.GetFileName(attachments[i]) }, message.files + i * size, false);
                int result = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                if (result != SUCCESS_SUCCESS && result != MAPI_USER_ABORT)
                    throw new InvalidOperationException("The mail client refused the mail (MAPI error " + result + ").");
                return result;
            }
            finally
            {
                for (int i = 0; i < attachments.Count; i++)
                    Marshal.DestroyStructure(message.files + i * size, typeof(MapiFileDesc));
                if (message.files != IntPtr.Zero)
                    Marshal.FreeHGlobal(message.files);
            }
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        static extern int MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, uint flags, uint reserved);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        class MapiMessage
        {
            public int reserved;
            public string subject, noteText, messageType, dateReceived, conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        struct MapiFileDesc
        {
            public int reserved, flags, position;
            public string path, name;
            public IntPtr fileType;
        }
    }
}
