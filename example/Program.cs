/*
 * Builds one lamellar blind in the article model, exports it with DdlsExport to the path given,
 * reads the written bytes back and passes them to DdlsToDcfSender, while a local handler
 * registered with the communication Framework for facade elements prints each message it is
 * handed. Main drives the run, CreateLamellarSystem assembles the article from CreateMaterial and
 * CreateText, and ReceivingApplication is the handler the framework calls. The receiver is
 * registered before the sender is created and removed only after the sender is disposed, so it
 * stays connected for the whole send.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landeno.Communication.Net;
using Landeno.Tgl.Data.Model.Article;
using Landeno.Tgl.Data.Model.Base;
using Landeno.Tgl.Data.Model.Body;
using Landeno.Tgl.Data.Model.Body.Shape;
using Landeno.Tgl.Data.Model.Culture;
using Landeno.Tgl.Data.Model.Marketing;
using Landeno.Tgl.Data.Model.Measurement;
using DdlsExport = Landeno.Tgl.Data.Ddls.DdlsExport;
using DdlsToDcfSender = Landeno.Tgl.Data.Ddls.DdlsToDcfSender;

namespace Example
{
    /// <summary>
    /// Exports one lamellar product to the given file, then sends it to a receiving application
    /// through the communication stand-in.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Exactly one argument, the output path, is required. Any other count prints the usage
            // line and exits with code 1, while a completed run returns 0.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <file.ddls>");
                return 1;
            }

            new DdlsExport("Example author", "Example").ExportToFile(CreateLamellarSystem(), args[0]);
            // The file is read back after the export, so the bytes sent are exactly those on disk.
            // Its size is printed as a check.
            var ddlsContent = System.IO.File.ReadAllBytes(args[0]);
            Console.WriteLine($"Exported {args[0]} ({ddlsContent.Length} bytes)");

            var receiver = new ReceivingApplication();
            // Registered before the sender exists, so the receiver is already connected when the
            // sender connects and sends.
            var receiverCommunicator = Framework.CreateCommunicator("Receiver", receiver, "key", FlagTypes.AcceptFacadeElement);
            // The using block disposes the sender right after sending, and also when Connect or
            // SendDdls throws.
            using (var sender = new DdlsToDcfSender("Example sender", "Sends the example product", "key"))
            {
                sender.Connect();
                Console.WriteLine("Clients: " + string.Join(", ", sender.GetClientNames()));
                sender.SendDdls(ddlsContent);
            }
            // Runs only when the using block ends without an exception, after the sender is gone.
            Framework.DestroyCommunicator(receiverCommunicator);
            return 0;
        }

        private static LamellarSystem CreateLamellarSystem()
        {
            // Sizes here are millimetres, the unit of LamellarSystem and the model Geometry. At
            // 1000 mm per metre, the 500 to 4000 mm width range is 0.5 to 4 m in the metre-based
            // exchange classes.
            var system = new LamellarSystem
            {
                InternalIdentifier = Guid.NewGuid(),
                MountingPlace = MountingPlace.Outside,
                AxialDistance = 72,
                HousingElementHeight = 150,
                LamellarWidth = 80,
                TopMaterial = CreateMaterial("Aluminium", "Aluminum"),
                BottomMaterial = CreateMaterial("Aluminium", "Aluminum"),
                Geometry = new Geometry { MinX = 500, MaxX = 4000, MinY = 500, MaxY = 5000, IsAdjustable = true, StepX = 10, StepY = 10 },
                MarketingInfo = new MarketingInfo
                {
                    CreatedOn = DateTime.Today,
                    LastUpdate = DateTime.Today,
                    LangDependentInfos = new HashSet<TranslatableContent>
                    {
                        CreateText(TranslationType.Name, "Außenjalousie", "External venetian blind"),
                        CreateText(TranslationType.Description, "Raffstore mit 80 mm Lamellen", "Blind with 80 mm slats"),
                        CreateText(TranslationType.Code, "AJ-80", "EVB-80")
                    }
                }
            };
            // Files already holds an empty list from MarketingInfo's property initializer, so Add
            // works right after the object initializer.
            system.MarketingInfo.Files.Add(new MarketingInfoFile
            {
                Name = "blind.png",
                FileType = FileType.ArticleImage,
                BinaryData = new BinaryData { Content = new byte[] { 0x89, 0x50, 0x4E, 0x47 } }
            });
            // Layers starts empty from DayLightSystem, so layers are appended in position order.
            // Layer 1 carries only MeasurementData, which makes IsOdlsLayer true and
            // IsMaterialLayer false.
            system.Layers.Add(new Layer
            {
                Position = 1,
                MeasurementData = new MeasurementData { Name = "blind.odls", BinaryData = new BinaryData { Content = new byte[64] } }
            });
            // Layer 2 carries only a material, so IsMaterialLayer is true and DefaultName must not
            // be read, since MeasurementData is null. Its 20 mm gap is 0.02 m in metres. The
            // braces after LangDependentInfos add to the set the property already holds instead of
            // replacing it.
            system.Layers.Add(new Layer
            {
                Position = 2,
                LayerGap = 20,
                Material = new LayerMaterial
                {
                    MaterialType = MaterialType.Transparent,
                    Transmission = 0.9,
                    RefractiveIndex = 1.5,
                    LangDependentInfos = { CreateText(TranslationType.Name, "Floatglas", "Float glass") }
                }
            });
            return system;
        }

        private static GeometryMaterial CreateMaterial(string germanName, string englishName)
        {
            // Each call returns a new instance, so TopMaterial and BottomMaterial never share one
            // object, even with equal values. The braces after LangDependentInfos add to the set
            // made by the property initializer.
            return new GeometryMaterial
            {
                MaterialType = MaterialType.Metal,
                ColorR = 0.8,
                ColorG = 0.8,
                ColorB = 0.8,
                Reflection = 0.7,
                Mirroring = 0.3,
                LangDependentInfos = { CreateText(TranslationType.Name, germanName, englishName) }
            };
        }

        /// <summary>
        /// A German text with its English translation (LCID 1033).
        /// </summary>
        private static TranslatableContent CreateText(TranslationType type, string german, string english)
        {
            // The German text becomes the default Content and the English one its single
            // translation. The braces after Translations add to the list the property already
            // created.
            return new TranslatableContent
            {
                Type = type,
                Content = german,
                Translations = { new Translation { Lcid = 1033, Content = english } }
            };
        }

        /// <summary>
        /// An application that accepts facade elements and prints what it receives.
        /// </summary>
        private class ReceivingApplication : ICommunicationHandler
        {
            public void OnConnected(IEnumerable<string> acceptedFlags, Version serverVersion)
            {
            }

            public void OnDisconnected()
            {
            }

            public void OnRejected()
            {
            }

            public void OnMessageReceived(string sourceId, Message message)
            {
                // Single throws InvalidOperationException when the message has no top-level part
                // named FacadeData or more than one. Nested parts are not searched.
                var data = message.Parts.Single(part => part.Name == "FacadeData").Value;
                Console.WriteLine($"Receiver got {message.Type}: {data.Length} bytes");
            }

            public void OnMessageReceived(string sourceId, Message message, out Message reply)
            {
                // No reply is produced, but an out parameter must be assigned before the method
                // returns.
                reply = null;
                OnMessageReceived(sourceId, message);
            }

            public string GetName(int langId) => "Receiver";

            public string GetDescription(int langId) => "Receives facade elements";

            public byte[] GetIcon(int langId) => null;

            public byte[] GetLogo(int langId) => null;
        }
    }
}
