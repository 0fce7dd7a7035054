using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// Integrations (Product / ProductCommand): products registered in the machine registry add
    /// commands to the calls menu; a command hands its arguments to the product's program in an
    /// NZBD command file, the format Program reads from its command line. Other programs (the editor, the
    /// transcriber) send their commands to the console's FormNetUIListener by WM_COPYDATA.
    /// </summary>
    public class IntegrationTests
    {
        // Job: a registered product's command is found by its menu tool key and runs the product's
        // program with a command file holding NZBD, the command id and one argument a line.
        [Fact]
        public void Product_CommandFromRegistryRunsProgramWithCommandFile()
        {
            var root = @"SOFTWARE\OperatorUI.Tests\" + Guid.NewGuid().ToString("N");
            var productId = Guid.NewGuid();
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var program = Path.Combine(dir, "integration");
            var received = Path.Combine(dir, "received");
            // The file name comes with Windows separators, as MONO_IOMAP lets the program write it; like
            // Program, the program deletes the command file once read.
            File.WriteAllText(program, "#!/bin/sh\nf=$(printf '%s' \"$1\" | tr '\\\\' /)\ncp \"$f\" \"" + received + ".tmp\" && mv \"" + received + ".tmp\" \"" + received + "\" && rm \"$f\"\n");
            Process.Start("chmod", "+x \"" + program + "\"").WaitForExit();
            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey(root + @"\" + productId.ToString("B")))
                {
                    key.SetValue("Executable path", program);
                    using (var commandKey = key.CreateSubKey("2"))
                        commandKey.SetValue(Thread.CurrentThread.CurrentUICulture.LCID.ToString(), "Send to CRM");
                }
                using (var key = Registry.LocalMachine.CreateSubKey(root + @"\not a product"))
                    key.SetValue("Executable path", "/bin/false");

                var products = Product.LoadProducts(root);
                Assert.Single(products);
                Product product;
                ProductCommand command;
                Assert.True(Product.ParseToolKey(Product.CreateToolKey(productId, 2), products, out product, out command));
                Assert.Equal("Send to CRM", command.CommandDescription);
                Assert.False(Product.ParseToolKey(Product.CreateToolKey(productId, 3), products, out product, out command));

                Product.ParseToolKey(Product.CreateToolKey(productId, 2), products, out product, out command);
                Assert.True(product.ExecCommand(command, new[] { "call 1", "call 2" }));
                for (int i = 0; i < 100 && !File.Exists(received); i++)
                    Thread.Sleep(100);
                Assert.Equal(new[] { "NZBD", "2", "call 1", "call 2" }, File.ReadAllLines(received));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(root, false);
                Directory.Delete(dir, true);
            }
        }
    
        /// <summary>
        /// A WM_COPYDATA with the command code and, where given, a call id, handed to the window's own message
        /// handling in this process (sending between processes is Windows' own: SendMessage is no entry point
        /// under Mono).
        /// </summary>
        private static void SendCopyData(Form _target, int _code, Guid _callId)
        {
            var cds = new NetUtils.COPYDATASTRUCT { dwData = (IntPtr)_code, cbData = 16, lpData = Marshal.AllocHGlobal(16) };
            Marshal.Copy(_callId.ToByteArray(), 0, cds.lpData, 16);
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, lParam, false);
            try
            {
                var message = Message.Create(_target.Handle, (int)NetUtils.WindowsMessages.WM_COPYDATA, IntPtr.Zero, lParam);
                _target.WindowTarget.OnMessage(ref message);
            }
            finally
            {
                Marshal.FreeHGlobal(cds.lpData);
                Marshal.FreeHGlobal(lParam);
            }
        }

        // Job: the console's hidden listener raises one event per command another program sends: the editor's
        // answer to closing (7 closed, 8 refused) and the transcriber's requests for a call, the call id read
        // from the message (6 save text, 10 label), and 9 the channels list; other codes do nothing.
        [Fact]
        public void FormNetUIListener_RaisesTheCommandsEvent()
        {
            var received = new List<string>();
            var call = Guid.NewGuid();
            using (var listener = new FormNetUIListener())
            {
                listener.OnExit += cancel => received.Add("exit " + cancel);
                listener.OnSaveText += id => received.Add("save " + id);
                listener.OnLabelRequest += id => received.Add("label " + id);
                listener.OnChannelsRequest += () => received.Add("channels");
                listener.Show();
                foreach (var code in new[] { 7, 8, 6, 10, 9, 11 })
                    SendCopyData(listener, code, call);
            }

            Assert.Equal(new[] { "exit False", "exit True", "save " + call, "label " + call, "channels" }, received);
        }
    }
}
