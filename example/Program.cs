using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Xml.Xsl;

/// <summary>
/// The host: loads the compiled stylesheet into XslCompiledTransform and turns one presentation
/// (an .odp file, or a folder holding content.xml and styles.xml) into the archive XML.
/// </summary>
public static class Program {
    public static int Main(string[] args) {
        if (args.Length != 2) {
            Console.Error.WriteLine("usage: dotnet run --project example -- <presentation.odp | folder> <output.xml>");
            return 2;
        }
        XslCompiledTransform transform = new XslCompiledTransform();
        transform.Load(typeof(PresentationConverter2Oox));
        PartResolver parts = new PartResolver(args[0]);
        using (XmlReader content = XmlReader.Create(parts.Open("content.xml")))
        using (XmlWriter output = XmlWriter.Create(args[1], transform.OutputSettings)) {
            transform.Transform(content, null, output, parts);
        }
        return 0;
    }
}

/// <summary>
/// Serves the parts the stylesheet asks for (content.xml, styles.xml) by file name, from the
/// package or the folder.
/// </summary>
public class PartResolver : XmlResolver {
    private readonly string source;

    public PartResolver(string source) {
        this.source = source;
    }

    public Stream Open(string name) {
        if (Directory.Exists(source)) {
            return File.OpenRead(Path.Combine(source, name));
        }
        using (ZipArchive package = ZipFile.OpenRead(source))
        using (Stream entry = package.GetEntry(name).Open()) {
            MemoryStream part = new MemoryStream();
            entry.CopyTo(part);
            part.Position = 0;
            return part;
        }
    }

    public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn) {
        return Open(Path.GetFileName(absoluteUri.AbsolutePath));
    }
}
