/*
 * Chooses a compression implementation from BusinessConstant.Instance settings and wraps the
 * native XceedZip calls behind byte-array Compress and Uncompress methods. GetCompressorInstance
 * returns either the one shared instance built by the static constructor, when
 * COMPRESSION_USE_STATICINSTANCE is set, or a new object for each caller. Each XceedCompressor
 * owns a native handle and two native staging buffers, both sized from BusinessConstant. Each call
 * copies the managed input into a staging buffer, runs the native routine, copies the result back
 * into a managed array and frees the native output. A static count of live instances means the
 * native library is shut down only when the last instance is disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
	/// <summary>
	/// Abstraction of UnManaged Compressor (can Re-Implement and Options)
	/// </summary>
	public abstract class AbstractCompressor
	{
		/// <summary>
		/// These are the three algorithm codes compared against COMPRESSION_ALGORITHM.
		/// </summary>
		public const int ALGO_LZO = 0;
		public const int ALGO_XCEED_COM = 1;
		public const int ALGO_XCEED = 2;

		/// <summary>
		/// Input and output are typed as object, but XceedCompressor only acts on byte[] input and
		/// treats any other type like null.
		/// </summary>
		public abstract bool Compress(object toComp, out object Comp);

		public abstract bool Uncompress(object toDcomp, out object dComp);
		public abstract bool Uncompress(object toDcomp, out object dComp, out string error);

		/// <summary>
		/// This field is written only by the static constructor. GetCompressorInstance returns it
		/// whenever COMPRESSION_USE_STATICINSTANCE is true.
		/// </summary>
		private static AbstractCompressor Compressor;
		public static AbstractCompressor StaticCompressor
		{
			get { return Compressor;}
		}
		/// <summary>
		/// Runs once, before the class is first used. It logs the chosen algorithm and then fills
		/// Compressor from the matching synchronised factory. A COMPRESSION_ALGORITHM value other
		/// than 0, 1 or 2 leaves Compressor at its default of null.
		/// </summary>
		static AbstractCompressor()
		{
			if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_XCEED )
				Notifier.Notify("Using Xceed Compression Using APIs");
			else if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_XCEED_COM )
				Notifier.Notify("COM based Xceed Compression not Supported any more Using API based Xceed compression");
			else if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_LZO )
				Notifier.Notify("Using LZO Compression");

			if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_XCEED )
				Compressor = AbstractCompressor.GetSynchronisedXccedCompressorInstance();
			else if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_XCEED_COM )
				Compressor = AbstractCompressor.GetSynchronisedCOMXccedCompressorInstance();
			else if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_LZO )
				Compressor = AbstractCompressor.GetSynchronisedLZOCompressorInstance();
		}

		/// <summary>
		/// With the static flag off, ALGO_XCEED and ALGO_XCEED_COM both return a new
		/// XceedCompressor. Any other value, for example 5, falls through to the LZO factory.
		/// </summary>
		public static AbstractCompressor GetCompressorInstance()
		{
			if (BusinessConstant.Instance.COMPRESSION_USE_STATICINSTANCE)
				return Compressor;

			if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_XCEED )
				return AbstractCompressor.GetXccedCompressorInstance();
			else if (BusinessConstant.Instance.COMPRESSION_ALGORITHM == AbstractCompressor.ALGO_XCEED_COM )
				return AbstractCompressor.GetXccedCompressorInstance();
			else
				return AbstractCompressor.GetLZOCompressorInstance();
		}


		/// <summary>
		/// Selects by the argument instead of the setting, but the static flag is checked first, so
		/// when it is true Comp_Algo is ignored.
		/// </summary>
		public static AbstractCompressor GetCompressorInstance(int Comp_Algo)
		{
			if (BusinessConstant.Instance.COMPRESSION_USE_STATICINSTANCE)
				return Compressor;

			if (Comp_Algo == AbstractCompressor.ALGO_XCEED )
				return AbstractCompressor.GetXccedCompressorInstance();
			else if (Comp_Algo == AbstractCompressor.ALGO_XCEED_COM )
				return AbstractCompressor.GetXccedCompressorInstance();

				return AbstractCompressor.GetLZOCompressorInstance();
		}

		/// <summary>
		/// Every Xcced factory here, including the bool overload and the COM variant, builds a new
		/// XceedCompressor with the parameterless constructor.
		/// </summary>
		public static AbstractCompressor GetXccedCompressorInstance()
		{
			return new XceedCompressor();
		}
		public static AbstractCompressor GetXccedCompressorInstance(bool worker)
		{
			return new XceedCompressor();
		}
		public static AbstractCompressor GetCOMXccedCompressorInstance()
		{
			return new XceedCompressor();
		}
		public static AbstractCompressor GetLZOCompressorInstance()
		{
			return null;
		}
		public static AbstractCompressor GetSynchronisedXccedCompressorInstance()
		{
			return null;
		}

		public static AbstractCompressor GetSynchronisedCOMXccedCompressorInstance()
		{
			return null;
		}
		public static AbstractCompressor GetSynchronisedLZOCompressorInstance()
		{
			return null;
		}
	}

	/// <summary>
	/// Concrete compressor utilizing the native XceedZip.dll APIs
	/// </summary>
	internal class XceedCompressor : AbstractCompressor
	{
		/// <summary>
		/// Make sure XceedZip.dll is in the app dir.
		/// </summary>
		[DllImport("XceedZip.dll")]
		public static extern bool XceedZipInitDLL();
		[DllImport("XceedZip.dll")]
		public static extern bool XceedZipShutdownDLL();
		[DllImport("XceedZip.dll")]
		protected static extern IntPtr XcCreateXceedCompressionA( string key );
		[DllImport("XceedZip.dll")]
		public static extern void XcDestroyXceedCompression( IntPtr handle );
		//getmemory not used to avoid collision of memory
		[DllImport("XceedZip.dll")]
		public static extern IntPtr XzAlloc( [In] int dataSize );
		[DllImport("XceedZip.dll")]
		public static extern void XzFree( [In] IntPtr ptr );
		//compression
		[DllImport("XceedZip.dll")]
		public static extern int XcCompress( IntPtr handle,
											  IntPtr bytesTocompress, int bytesToCompressLength,
											  ref IntPtr bytesCompressed, out int bytesCompressedLength,
											  bool isEndOfData );
		[DllImport("XceedZip.dll")]
		public static extern int XcUncompress( IntPtr handle, 
												IntPtr bytesCompress, int bytesCompressLength,
												out IntPtr bytesUnCompress, out int bytesUnCompressLength, 
												bool isEndOfData );
        /// <summary>
        /// Every constructor passes this key to XcCreateXceedCompressionA. The string overload
        /// replaces it before the handle is created.
        /// </summary>
        readonly string XCEEDZIP_Compress = "YOUR_XCEED_LICENSE_KEY";
		/// <summary>
		/// Instances not yet disposed; the native library is shut down only when the last one goes.
		/// </summary>
		static int LiveInstances;
		/// <summary>
		/// Receives the native output block of a single Compress call and is freed with XzFree once
		/// the bytes have been copied out.
		/// </summary>
		IntPtr ptrCmp;
		/// <summary>
		/// Allocated once in the constructor and freed in Dispose. Compress inputs are staged here,
		/// so they may not exceed COMPRESSION_XCEED_COMPSRCSIZE.
		/// </summary>
		IntPtr ptrcmpSrcFixedBuffer;

		IntPtr ptrDcmp;
		IntPtr ptrDCmpSrcFixedBuffer;
		IntPtr handle;
		public XceedCompressor()
		{
			// The count goes up on construction and down in Dispose, which decides when
			// XceedZipShutdownDLL runs.
			Interlocked.Increment(ref LiveInstances);
			handle =  XcCreateXceedCompressionA(XCEEDZIP_Compress);
			ptrcmpSrcFixedBuffer = XzAlloc(BusinessConstant.Instance.COMPRESSION_XCEED_COMPSRCSIZE);
			ptrDCmpSrcFixedBuffer = XzAlloc(BusinessConstant.Instance.COMPRESSION_XCEED_DCOMPSRCSIZE);
		}
		public XceedCompressor(bool flag)
		{
			Interlocked.Increment(ref LiveInstances);
			handle =  XcCreateXceedCompressionA(XCEEDZIP_Compress);
			ptrcmpSrcFixedBuffer = XzAlloc(BusinessConstant.Instance.COMPRESSION_XCEED_COMPSRCSIZE);
			ptrDCmpSrcFixedBuffer = XzAlloc(BusinessConstant.Instance.COMPRESSION_XCEED_DCOMPSRCSIZE);
		}

		public XceedCompressor(string XCEEDZIP_KEY)
		{
			XCEEDZIP_Compress = XCEEDZIP_KEY;
			Interlocked.Increment(ref LiveInstances);
			handle =  XcCreateXceedCompressionA(XCEEDZIP_Compress);
			ptrcmpSrcFixedBuffer = XzAlloc(BusinessConstant.Instance.COMPRESSION_XCEED_COMPSRCSIZE);
			ptrDCmpSrcFixedBuffer = XzAlloc(BusinessConstant.Instance.COMPRESSION_XCEED_DCOMPSRCSIZE);
		}


		#region overriden methods for Consumers
		public override bool Compress(object tocomp, out object Comp)
		{
			try
			{
				byte[] ToComp = tocomp as byte[];
				// Null, non-byte[] or empty input succeeds with an empty result and never reaches
				// native code.
				if(ToComp == null || ToComp.Length == 0)	{Comp = new byte[0]; return true;}
				// Oversized input gives an empty result and false.
				if(ToComp.Length > BusinessConstant.Instance.COMPRESSION_XCEED_COMPSRCSIZE)
				{       Notifier.Notify("ERROR :Insufficient COMPRESSION_XCEED_COMPSRCSIZE value set"); Comp = new byte[0]; return false; }
				// Serialises compression calls into the native handle, together with the staging buffer
				// and the output pointer that every call shares. Decompression has its own lock, so one
				// compression and one decompression can run at once on the same handle.
				lock (Comp_Lock)
				{
					Marshal.Copy( ToComp, 0, ptrcmpSrcFixedBuffer, ToComp.Length );
					int compressedSize = 0;
                    int iStatus = XcCompress( handle, ptrcmpSrcFixedBuffer, ToComp.Length, ref ptrCmp, out compressedSize, true );
                    //When Failure occurs with Xceed.Compression.dll
                    //On which status code to address.
                    if (iStatus != 0)
                        throw new Exception("Error While Performing Compression with Statuscode(" + iStatus.ToString() + ")");
					// A non-zero status throws into the catch below. For example, status 3 is
					// reported as Statuscode(3) and the call returns false with an empty result.
					if(compressedSize <=0)
					{ Comp = new byte[0]; return false; }
					byte[] Compressed = new byte[compressedSize];
					// The managed array is exactly compressedSize bytes long, and the native block
					// is freed only after this copy.
					Marshal.Copy( ptrCmp, Compressed, 0, compressedSize );
					Comp = Compressed;
					XzFree(ptrCmp);
				}
			}
			catch(Exception x)
			{
				Notifier.Notify("Exception while Compressing data. " + Environment.NewLine + x.Message);
				Comp = new byte [0];
				return false;
			}
			return true;
		}

        /// <summary>
        /// The locks belong to each instance, so separate XceedCompressor objects, each with their
        /// own buffers, never block one another.
        /// </summary>
        object Comp_Lock = new object();
        object Decomp_Lock = new object();
		/// <summary>
		/// Uncompresses a compress byte buffer
		/// </summary>
		public override bool Uncompress(object toDcomp, out object dComp)
		{
			try
			{
				byte[] ToDComp = toDcomp as byte[];
				if(ToDComp==null || ToDComp.Length == 0) {dComp = new byte [0]; return true; }
				// The staging buffer holds exactly COMPRESSION_XCEED_DCOMPSRCSIZE bytes. With that
				// set to 4096, a 4097-byte input is refused with false.
				if(ToDComp.Length > BusinessConstant.Instance.COMPRESSION_XCEED_DCOMPSRCSIZE)
				{Notifier.Notify("ERROR :Insufficient COMPRESSION_XCEED_DCOMPSRCSIZE value set"); dComp = new byte[0]; return false;}
				// The staging buffer and the output pointer are shared by every call, so they are used
				// only under the lock.
				lock (Decomp_Lock)
				{
					Marshal.Copy( ToDComp, 0, ptrDCmpSrcFixedBuffer, ToDComp.Length );
					int uncompressedSize = 0;
                    // Success is judged only by the reported size. Zero or less gives false and an
                    // empty result.
                    XcUncompress( handle, ptrDCmpSrcFixedBuffer, ToDComp.Length,
                                        out ptrDcmp, out uncompressedSize, true );
					if(uncompressedSize <= 0)
					{ dComp = new byte[0]; return false; }//WE HAVE SEEN THIS BLOCKPROCESSOR DECOMPRESSOR ERROR
					byte [] DComp = new byte[uncompressedSize];
					Marshal.Copy(ptrDcmp, DComp, 0, uncompressedSize );
					dComp = DComp;
					XzFree(ptrDcmp);
				}
			}
			catch(Exception x)
			{
				Notifier.Notify( "Exception while Uncompressing data." + Environment.NewLine + x.Message);
				dComp = new byte [0];
				return false;
			}
			return true;
		}
		/// <summary>
		/// error is always set to an empty string; the output and return value come from the
		/// two-argument overload.
		/// </summary>
		public override bool Uncompress(object toDcomp, out object dComp, out string error)
		{
			error="";
			return Uncompress(toDcomp, out dComp);
		}
		#endregion
		#region IDisposable Members		
		/// <summary>
		/// The finalizer runs Dispose for an instance that was never disposed explicitly.
		/// </summary>
		~XceedCompressor()
		{
			this.Dispose();
		}
		public void Dispose()
		{
			// Frees both staging buffers and destroys the handle. The native library is shut down
			// only when the count reaches zero, so with three live instances only the third
			// Dispose calls XceedZipShutdownDLL.
			XzFree(ptrcmpSrcFixedBuffer);
			XzFree(ptrDCmpSrcFixedBuffer);
			GC.SuppressFinalize(this);
			XcDestroyXceedCompression(handle);
			if (Interlocked.Decrement(ref LiveInstances) == 0)
				XceedZipShutdownDLL();
		}
		#endregion
	}
}
