// Stand-in for the Java.Lang and Java.IO bindings of Mono.Android: Java objects are plain .NET objects,
// and Java.IO's files and streams map onto System.IO.
using System;
using System.IO;

namespace Java.Lang
{
    /// <summary>Base of every bound Java type; it holds no Java peer, so Handle is zero and Dispose does nothing.</summary>
    public class Object : IDisposable
    {
        public IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }

        public void Dispose()
        {
        }
    }
}

namespace Java.IO
{
    /// <summary>A path on the device's file system (java.io.File).</summary>
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname;
        }

        public File(File parent, string child)
        {
            Path = System.IO.Path.Combine(parent.Path, child);
        }

        public string Path { get; }

        public bool Exists()
        {
            return System.IO.File.Exists(Path) || Directory.Exists(Path);
        }

        /// <summary>Creates the directory and its missing parents; false when it already exists.</summary>
        public bool Mkdirs()
        {
            if (Exists())
            {
                return false;
            }
            Directory.CreateDirectory(Path);
            return true;
        }

        /// <summary>Creates the directory only when its parent exists; false when it exists already.</summary>
        public bool Mkdir()
        {
            if (Exists() || !Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
            {
                return false;
            }
            Directory.CreateDirectory(Path);
            return true;
        }

        /// <summary>Deletes a file or an empty directory; false when there is nothing to delete.</summary>
        public bool Delete()
        {
            if (System.IO.File.Exists(Path))
            {
                System.IO.File.Delete(Path);
                return true;
            }
            if (Directory.Exists(Path) && Directory.GetFileSystemEntries(Path).Length == 0)
            {
                Directory.Delete(Path);
                return true;
            }
            return false;
        }
    }

    /// <summary>java.io.InputStream over a .NET stream: Read returns -1 at the end.</summary>
    public class InputStream : Java.Lang.Object
    {
        readonly Stream _stream;

        protected InputStream(Stream stream)
        {
            _stream = stream;
        }

        public virtual int Read(byte[] buffer)
        {
            int read = _stream.Read(buffer, 0, buffer.Length);
            return read == 0 && buffer.Length > 0 ? -1 : read;
        }

        public virtual void Close()
        {
            _stream.Dispose();
        }
    }

    /// <summary>Reads from a byte array.</summary>
    public class ByteArrayInputStream : InputStream
    {
        public ByteArrayInputStream(byte[] buf) : base(new MemoryStream(buf, false))
        {
        }
    }

    /// <summary>java.io.OutputStream over a .NET stream.</summary>
    public class OutputStream : Java.Lang.Object
    {
        readonly Stream _stream;

        protected OutputStream(Stream stream)
        {
            _stream = stream;
        }

        public virtual void Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
        }

        public virtual void Close()
        {
            _stream.Dispose();
        }
    }

    /// <summary>Writes a file, replacing what it held.</summary>
    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(File file) : base(new FileStream(file.Path, FileMode.Create, FileAccess.Write))
        {
        }
    }
}
