/*
 * Runs the email dialog against a small SMTP server started inside the test on a free loopback
 * port. The main window's Email item opens frmSendEmail; the dialog callback reads the listed
 * files, fills in server, port and addresses, presses Send, and collects any message boxes through
 * a nested WithDialogs. The server records every command line and the DATA of the message, and
 * Parts splits that DATA into its MIME parts so the text and both attachments can be compared with
 * the photos on disk. A second test builds frmSendEmail directly and checks that a missing
 * recipient stops the send.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using IxveZo.PhotoSideBySide.Dialogs;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// The Email item of the main window, sending through frmSendEmail to an SMTP server on 127.0.0.1.
    /// </summary>
    public class EmailTests
    {
        /// <summary>
        /// A minimal SMTP server taking one connection; Received holds the DATA of the message.
        /// </summary>
        private sealed class SmtpServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; the real one is read back after Start.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly Thread thread;
            public readonly int Port;
            public readonly List<string> Commands = new List<string>();
            public string Received;

            public SmtpServer()
            {
                this.listener.Start();
                this.Port = ((IPEndPoint)this.listener.LocalEndpoint).Port;
                this.thread = new Thread(this.Serve);
                // A background thread does not keep the test process alive if no client ever
                // connects.
                this.thread.IsBackground = true;
                this.thread.Start();
            }

            /// <summary>
            /// Serves one connection, replying 250 to each command except DATA and QUIT. Exceptions
            /// are swallowed, including the one AcceptTcpClient throws when Dispose stops the
            /// listener while it still waits.
            /// </summary>
            private void Serve()
            {
                try
                {
                    using (TcpClient client = this.listener.AcceptTcpClient())
                    {
                        StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                        StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII);
                        // SMTP lines end in CR LF, so WriteLine must send that rather than the
                        // platform's newline; AutoFlush sends each reply at once.
                        writer.NewLine = "\r\n";
                        writer.AutoFlush = true;
                        writer.WriteLine("220 localhost SMTP");
                        StringBuilder data = null;
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // In DATA mode lines are collected until a lone dot; a leading dot on
                            // any other line is taken off, undoing the client's dot-stuffing, and
                            // each line is joined with CR LF again.
                            if (data != null)
                            {
                                if (line == ".")
                                {
                                    this.Received = data.ToString();
                                    data = null;
                                    writer.WriteLine("250 OK");
                                }
                                else data.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                                continue;
                            }
                            this.Commands.Add(line);
                            string command = line.ToUpperInvariant();
                            // DATA switches to collecting the message; QUIT ends the loop and so
                            // the connection.
                            if (command.StartsWith("DATA")) { data = new StringBuilder(); writer.WriteLine("354 End data with <CR><LF>.<CR><LF>"); }
                            else if (command.StartsWith("QUIT")) { writer.WriteLine("221 Bye"); break; }
                            else writer.WriteLine("250 OK");
                        }
                    }
                }
                catch { }
            }

            /// <summary>
            /// Waits for the client to leave, then stops listening.
            /// </summary>
            public void Dispose()
            {
                // Stopping first unblocks a server still waiting for a client; the join, up to 5
                // s, lets Received and Commands be complete before tests read them.
                this.listener.Stop();
                this.thread.Join(5000);
            }
        }

        /// <summary>
        /// Searches child controls at every depth and takes the first match; the [0] throws if
        /// there is none.
        /// </summary>
        private static void Fill(Form f, string name, string text)
        {
            f.Controls.Find(name, true)[0].Text = text;
        }

        /// <summary>
        /// The parts of a multipart message: each part's headers, lower-cased, and its decoded body.
        /// </summary>
        private static List<KeyValuePair<string, byte[]>> Parts(string message)
        {
            // Takes the boundary parameter from the Content-Type header, quoted or not, up to a
            // quote, line end or semicolon.
            string boundary = Regex.Match(message, "boundary=\"?([^\"\r\n;]+)").Groups[1].Value;
            string[] pieces = message.Split(new[] { "--" + boundary }, StringSplitOptions.None);
            List<KeyValuePair<string, byte[]>> parts = new List<KeyValuePair<string, byte[]>>();
            // The first piece is what comes before the first boundary and the last is the closing
            // "--" and after it, so only the pieces between are parts: a text and two attachments
            // give five pieces and three parts.
            for (int i = 1; i < pieces.Length - 1; i++)
            {
                // Headers end at the first blank line; they are lower-cased so checks such as
                // filename= hold whatever the case.
                int end = pieces[i].IndexOf("\r\n\r\n");
                string headers = pieces[i].Substring(0, end).ToLowerInvariant();
                string body = pieces[i].Substring(end + 4).Trim();
                // A base64 body is decoded back to its bytes; any other body is kept as its UTF-8
                // text.
                parts.Add(new KeyValuePair<string, byte[]>(headers, headers.Contains("base64") ? Convert.FromBase64String(body) : Encoding.UTF8.GetBytes(body)));
            }
            return parts;
        }

        [Fact]
        public void EmailItemSendsTheTextAndBothPhotos()
        {
            string dir = TestSupport.NewFolder();
            string first = TestSupport.Photo(dir, "first.jpg", 80, 60, Color.Red);
            string second = TestSupport.Photo(dir, "second.png", 60, 80, Color.Blue);
            frmImage form = TestSupport.OpenMainWindow(first, second);
            try
            {
                // These comments are expected in the message text under each photo's heading.
                form.Controls.Find("txtMainComments", true)[0].Text = "left mole, 4 mm";
                form.Controls.Find("txtCompareComments", true)[0].Text = "right mole, 5 mm";
                List<string> listed = new List<string>();
                List<string> errors = null;
                using (SmtpServer server = new SmtpServer())
                {
                    var seen = TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainEmail_Click"), f =>
                    {
                        foreach (object item in ((ListBox)f.Controls.Find("lstFiles", true)[0]).Items) listed.Add(item.ToString());
                        Fill(f, "txtServer", "127.0.0.1");
                        Fill(f, "nudPort", server.Port.ToString());
                        Fill(f, "txtFrom", "me@example.com");
                        Fill(f, "txtTo", "doctor@example.com");
                        // The outer callback is still running, so a nested WithDialogs answers
                        // message boxes that Send may open; errors gets their texts.
                        errors = TestSupport.WithDialogs(() => ((Button)f.Controls.Find("btnSend", true)[0]).PerformClick());
                        return f.DialogResult;
                    });
                    // Stopping and joining the server here means the message has been fully
                    // received before the checks.
                    server.Dispose();
                    // Only the email form itself was shown, with no message box around it.
                    Assert.Single(seen);
                    Assert.Empty(errors);
                    // The dialog lists the two photos in pane order.
                    Assert.Equal(new[] { first, second }, listed);
                    Assert.Contains("RCPT TO:<doctor@example.com>", server.Commands);

                    var parts = Parts(server.Received);
                    // One text part and two attachments.
                    Assert.Equal(3, parts.Count);
                    string text = Encoding.UTF8.GetString(parts[0].Value);
                    Assert.Contains("First Photo - first.jpg -\r\n", text);
                    Assert.Contains("Comments : left mole, 4 mm\r\n", text);
                    Assert.Contains("Second Photo - second.png -\r\n", text);
                    Assert.Contains("Comments : right mole, 5 mm", text);
                    Assert.Contains("filename=first.jpg", parts[1].Key);
                    // Each attachment carries the file's exact bytes, not a re-encoded image.
                    Assert.Equal(File.ReadAllBytes(first), parts[1].Value);
                    Assert.Contains("filename=second.png", parts[2].Key);
                    Assert.Equal(File.ReadAllBytes(second), parts[2].Value);
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void EmptyRecipientIsRefused()
        {
            // Built without the main window, from one photo and a fixed text.
            StringArrayList files = new StringArrayList();
            files.Add(TestSupport.Photo(TestSupport.NewFolder(), "a.jpg", 60, 30, Color.Red));
            bool stayedOpen = false;
            List<string> refusal = null;
            using (SmtpServer server = new SmtpServer())
            {
                TestSupport.WithDialogs(() => new frmSendEmail(files, "text").ShowDialog(), f =>
                {
                    Fill(f, "txtServer", "127.0.0.1");
                    Fill(f, "nudPort", server.Port.ToString());
                    // txtTo is left empty.
                    Fill(f, "txtFrom", "me@example.com");
                    // The answering timer is busy while this runs, so a second one answers the message box.
                    refusal = TestSupport.WithDialogs(() => ((Button)f.Controls.Find("btnSend", true)[0]).PerformClick());
                    // After the refusal the form must still be showing, with no result set.
                    stayedOpen = f.Visible && f.DialogResult == DialogResult.None;
                    return DialogResult.Cancel;
                });
                Assert.Contains(refusal, s => s.Contains("Please enter the SMTP server, the sender and the recipient."));
                Assert.True(stayedOpen);
                server.Dispose();
                // No SMTP command reached the server.
                Assert.Empty(server.Commands);
            }
        }
    }
}
