/*
 * Stand-in for XceedZip.dll, the Windows-only native compression library that XceedCompressor
 * (src/UnManagedCompressor.cs) calls through DllImport. It exports only the functions that
 * XceedCompressor calls, with the signatures its DllImports declare (a C# bool is a 4-byte int),
 * and does the work with zlib: XcCompress writes zlib format, XcUncompress inflates it.
 * Status 0 is success; on failure the status is a nonzero zlib code and the length is 0.
 * Output buffers are allocated here and released by XzFree.
 * Built on Linux by src/RENBEMEX.RALNEBEX.BcastReceiver.csproj as libXceedZip.dll.so.
 */
#include <stdlib.h>
#include <zlib.h>

/* The handle holds no state: every call is one whole buffer. */
void *XcCreateXceedCompressionA(const char *key)
{
	(void)key;
	return malloc(1);
}

void XcDestroyXceedCompression(void *handle)
{
	free(handle);
}

int XceedZipShutdownDLL(void)
{
	return 1;
}

void *XzAlloc(int dataSize)
{
	return malloc(dataSize > 0 ? (size_t)dataSize : 1);
}

void XzFree(void *ptr)
{
	free(ptr);
}

int XcCompress(void *handle, const unsigned char *source, int sourceLength,
			   unsigned char **compressed, int *compressedLength, int isEndOfData)
{
	uLongf size = compressBound((uLong)sourceLength);
	unsigned char *buffer = malloc(size);
	int status = buffer == NULL ? Z_MEM_ERROR
		: compress2(buffer, &size, source, (uLong)sourceLength, Z_DEFAULT_COMPRESSION);
	(void)handle;
	(void)isEndOfData;
	*compressed = NULL;
	*compressedLength = 0;
	if (status != Z_OK)
	{
		free(buffer);
		return status;
	}
	*compressed = buffer;
	*compressedLength = (int)size;
	return 0;
}

int XcUncompress(void *handle, const unsigned char *source, int sourceLength,
				 unsigned char **uncompressed, int *uncompressedLength, int isEndOfData)
{
	z_stream stream = {0};
	size_t capacity = (size_t)sourceLength * 4 + 64;
	unsigned char *buffer = NULL;
	int status = inflateInit(&stream);
	(void)handle;
	(void)isEndOfData;
	*uncompressed = NULL;
	*uncompressedLength = 0;
	if (status != Z_OK)
		return status;
	stream.next_in = (Bytef *)source;
	stream.avail_in = (uInt)sourceLength;
	do
	{
		unsigned char *grown = realloc(buffer, capacity);
		if (grown == NULL)
		{
			status = Z_MEM_ERROR;
			break;
		}
		buffer = grown;
		stream.next_out = buffer + stream.total_out;
		stream.avail_out = (uInt)(capacity - stream.total_out);
		status = inflate(&stream, Z_NO_FLUSH);
		capacity *= 2;
	} while (status == Z_OK && stream.avail_out == 0);
	inflateEnd(&stream);
	if (status != Z_STREAM_END)
	{
		free(buffer);
		return status == Z_OK || status == Z_BUF_ERROR ? Z_DATA_ERROR : status;
	}
	*uncompressed = buffer;
	*uncompressedLength = (int)stream.total_out;
	return 0;
}
