using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace OperatorUI.Tests
{
    /// <summary>
    /// Integrations (Product / ProductCommand): products registered in the machine registry add
    /// commands to the calls menu; a command hands its arguments to the product's program in an
    /// NZBD command file, the format Program reads from its command line.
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
    }
}
