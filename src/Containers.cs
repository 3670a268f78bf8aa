using System;
using b;
using Rec3Sdk;
using std;

internal partial class Module1
{
	/// <summary>
	/// Allocates a large block aligned to 32 bytes. The raw block from new starts up to 39 bytes
	/// earlier, and its address is kept in the eight bytes just below the returned one, where
	/// Deallocate finds it.
	/// </summary>
	internal unsafe static void* atd(ulong num)
	{
		ulong rawSize = num + 39;
		byte* raw = (rawSize > num) ? (byte*)@new(rawSize) : null;
		if (raw == null)
		{
			throw new OutOfMemoryException();
		}
		byte* aligned = (byte*)(((ulong)raw + 39) & ~31uL);
		((byte**)aligned)[-1] = raw;
		return aligned;
	}

	/// <summary>
	/// Frees a block of num bytes from one of the Allocate members: 4096 bytes or more came from
	/// atd, smaller ones from new.
	/// </summary>
	internal unsafe static void Deallocate(void* ptr, ulong num)
	{
		if (num >= 4096)
		{
			ptr = ((void**)ptr)[-1];
			num += 39;
		}
		delete(ptr, num);
	}

	/// <summary>
	/// Frees a vector's buffer and empties it. c points to its first, last and end pointers.
	/// </summary>
	internal unsafe static void Tidy(void* c)
	{
		byte** ptr = (byte**)c;
		if (*ptr != null)
		{
			Deallocate(*ptr, (ulong)(ptr[2] - *ptr));
			*ptr = null;
			ptr[1] = null;
			ptr[2] = null;
		}
	}

	/// <summary>
	/// Moves a vector's elements of elementSize bytes into newFirst, which holds capacity
	/// elements, and frees the old buffer.
	/// </summary>
	internal unsafe static void Reallocate(void* c, void* newFirst, ulong capacity, ulong elementSize)
	{
		byte** ptr = (byte**)c;
		ulong num = (ulong)(ptr[1] - *ptr);
		if (num != 0)
		{
			Buffer.MemoryCopy(*ptr, newFirst, capacity * elementSize, num);
		}
		Tidy(c);
		*ptr = (byte*)newFirst;
		ptr[1] = (byte*)newFirst + num;
		ptr[2] = (byte*)newFirst + capacity * elementSize;
	}

	/// <summary>
	/// The capacity a full vector grows to: half as much again, at least one more.
	/// </summary>
	internal unsafe static ulong GrowCapacity(void* c, ulong elementSize)
	{
		byte** ptr = (byte**)c;
		ulong num = (ulong)(ptr[2] - *ptr) / elementSize;
		return num + Math.Max(num / 2, 1uL);
	}

	/// <summary>
	/// Gives a vector of elementSize-byte elements room for count of them, all zero.
	/// </summary>
	internal unsafe static void Resize(void* c, void* first, ulong count, ulong elementSize)
	{
		Tidy(c);
		byte** ptr = (byte**)c;
		*ptr = (byte*)first;
		ptr[1] = (byte*)first + count * elementSize;
		ptr[2] = ptr[1];
		for (byte* b = (byte*)first; b < ptr[1]; b++)
		{
			*b = 0;
		}
	}

	internal unsafe static byte* Allocate(cc* c, ulong _Count)
	{
		void* ptr;
		if (_Count >= 4096)
		{
			ptr = atd(_Count);
		}
		else if (_Count != 0)
		{
			ptr = @new(_Count);
		}
		else
		{
			ptr = null;
		}
		return (byte*)ptr;
	}

	internal unsafe static void aps(ByteVector* c)
	{
		Tidy(c);
	}

	internal unsafe static void aps(ulong c)
	{
		aps((ByteVector*)c);
	}

	internal unsafe static void apt(cd* c)
	{
		Tidy(c);
	}

	internal unsafe static void apt(ulong c)
	{
		apt((cd*)c);
	}

	internal unsafe static void apv(cf* c)
	{
		Tidy(c);
	}

	internal unsafe static void apv(ulong c)
	{
		apv((cf*)c);
	}

	internal unsafe static void aqc(ulong c)
	{
		Tidy((void*)c);
	}

	internal unsafe static void azo(fj* c)
	{
		Tidy(c);
	}

	/// <summary>
	/// Detaches every iterator from the container's proxy, so none of them points into it.
	/// </summary>
	internal unsafe static void avc(ez* c)
	{
		_Container_proxy* myproxy = c->_Myproxy;
		if (myproxy != null)
		{
			for (_Iterator_base12* ptr = myproxy->_Myfirstiter; ptr != null; ptr = ptr->_Mynextiter)
			{
				ptr->_Myproxy = null;
			}
			myproxy->_Myfirstiter = null;
		}
	}

	internal unsafe static void aup(fb* c, double* _Val)
	{
		if (c->_Mylast == c->_Myend)
		{
			ulong capacity = GrowCapacity(c, sizeof(double));
			Reallocate(c, Allocate(GetAllocator(c), capacity), capacity, sizeof(double));
		}
		*(c->_Mylast++) = *_Val;
	}

	internal unsafe static void avk(fb* c)
	{
		Tidy(c);
	}

	internal unsafe static void avr(fd* c)
	{
		Tidy(c);
	}

	internal unsafe static void avy(fi* c)
	{
		Tidy(c);
	}

	internal unsafe static void awv(fl* c)
	{
		Tidy(c);
	}

	internal unsafe static void bdk(ColorLayerVector* c)
	{
		for (ColorLayerPtr* ptr = c->_Myfirst; ptr < c->_Mylast; ptr++)
		{
			Destroy(ptr);
		}
		Tidy(c);
	}

	internal unsafe static void bdl(PointFlagsVector* c)
	{
		Tidy(c);
	}

	internal unsafe static void bdo(PointVector* c)
	{
		Tidy(c);
	}

	internal unsafe static void bga(ia* c)
	{
		Tidy(c);
	}

	internal unsafe static void bjf(jd* c)
	{
		Tidy(c);
	}

	internal unsafe static void bjj(je* c)
	{
		Tidy(c);
	}

	internal unsafe static void bjm(jc* c)
	{
		Tidy(c);
	}

	internal unsafe static void bjn(jb* c)
	{
		for (jc* ptr = c->_Myfirst; ptr < c->_Mylast; ptr++)
		{
			Destroy(ptr);
		}
		Tidy(c);
	}

	internal unsafe static void bjq(CloudVector* c)
	{
		Tidy(c);
	}

	/// <summary>
	/// Counts the bytes in [_First1, _Last1) that make up at most _Count whole UTF-8 characters,
	/// stopping at an incomplete or malformed one.
	/// </summary>
	internal unsafe static int boi(jz* c, _Mbstatet* _State, sbyte* _First1, sbyte* _Last1, ulong _Count)
	{
		byte* ptr = (byte*)_First1;
		for (; _Count != 0 && ptr < _Last1; _Count--)
		{
			byte b = *ptr;
			int num = (b < 0x80) ? 1 : (b < 0xC0) ? 0 : (b < 0xE0) ? 2 : (b < 0xF0) ? 3 : (b < 0xF8) ? 4 : (b < 0xFC) ? 5 : (b < 0xFE) ? 6 : 0;
			if (num == 0 || (byte*)_Last1 - ptr < num)
			{
				break;
			}
			int i = 1;
			while (i < num && (ptr[i] & 0xC0) == 0x80)
			{
				i++;
			}
			if (i < num)
			{
				break;
			}
			ptr += num;
		}
		return (int)(ptr - (byte*)_First1);
	}
}
