using System;
using b;
using Rec3Sdk;

internal partial class Module1
{
	internal unsafe static SdkImpl* sdkImpl;

	internal static readonly object sdkImplLock = new object();

	/// <summary>
	/// The one shared SdkImpl, made on first use. Its release is put on the exit list then.
	/// </summary>
	internal unsafe static SdkImpl* GetSdkImpl()
	{
		lock (sdkImplLock)
		{
			if (sdkImpl == null)
			{
				SdkImpl* ptr = (SdkImpl*)@new((ulong)sizeof(SdkImpl));
				*ptr = default(SdkImpl);
				sdkImpl = ptr;
				RegisterExitHandler();
			}
			return sdkImpl;
		}
	}

	/// <summary>
	/// Releases the shared SdkImpl with every cloud it holds.
	/// </summary>
	internal unsafe static void ReleaseSdkImpl()
	{
		lock (sdkImplLock)
		{
			SdkImpl* ptr = sdkImpl;
			if (ptr != null)
			{
				sdkImpl = null;
				CloseAllClouds(ptr);
				Destroy(&ptr->clouds);
				delete(ptr, (ulong)sizeof(SdkImpl));
			}
		}
	}

	/// <summary>
	/// Constructs an empty, visible cloud at the identity pose, with no rendering layer and an
	/// empty sensor name.
	/// </summary>
	internal unsafe static PointCloud* bbq(PointCloud* c)
	{
		*c = default(PointCloud);
		for (int i = 0; i < 16; i += 5)
		{
			c->globalPose[i] = 1.0;
		}
		c->visible = true;
		c->renderingLayerIdx = -1;
		sbyte b = 0;
		c->sensor = CopyString(&b);
		return c;
	}

	internal unsafe static void Destroy(PointCloud* c)
	{
		Destroy(&c->colorLayers);
		Destroy(&c->flags);
		Destroy(&c->points);
		FreeString(c->sensor);
		FreeWideString(c->filepath);
	}

	/// <summary>
	/// The bytes a cloud holds: itself, its points and flags, and its colour layers.
	/// </summary>
	internal unsafe static ulong bcs(PointCloud* c)
	{
		ulong size = (ulong)sizeof(PointCloud) + (ulong)((byte*)c->points._Myend - (byte*)c->points._Myfirst) + (ulong)((byte*)c->flags._Myend - (byte*)c->flags._Myfirst);
		for (ColorLayerPtr* layer = c->colorLayers._Myfirst; layer < c->colorLayers._Mylast; layer++)
		{
			size += (ulong)sizeof(ColorLayer) + (ulong)(layer->_Myptr->data._Myend - layer->_Myptr->data._Myfirst);
		}
		return size;
	}

	/// <summary>
	/// Allocates and constructs a structured cloud of width by height points.
	/// </summary>
	internal unsafe static GridPointCloud* CreateGridPointCloud(uint width, uint height)
	{
		GridPointCloud* grid = (GridPointCloud*)@new((ulong)sizeof(GridPointCloud));
		bbq((PointCloud*)grid);
		grid->cloud.grid = true;
		grid->width = width;
		grid->height = height;
		ResizePoints((PointCloud*)grid, width * height);
		return grid;
	}

	/// <summary>
	/// Gives a cloud numPoints points, all at the origin and not valid, and a field per point in
	/// each colour layer.
	/// </summary>
	internal unsafe static void ResizePoints(PointCloud* c, uint numPoints)
	{
		Resize(&c->points, Allocate(GetAllocator(&c->points), numPoints), numPoints, (ulong)sizeof(Point3f));
		Resize(&c->flags, Allocate(GetAllocator(&c->flags), numPoints), numPoints, (ulong)sizeof(Rec_PointFlags));
		for (ColorLayerPtr* layer = c->colorLayers._Myfirst; layer < c->colorLayers._Mylast; layer++)
		{
			ulong dataSize = (ulong)numPoints * layer->_Myptr->fieldSize;
			Resize(&layer->_Myptr->data, Allocate(GetAllocator(&layer->_Myptr->data), dataSize), dataSize, 1uL);
		}
	}

	/// <summary>
	/// Destroys a cloud of either kind and frees it.
	/// </summary>
	internal unsafe static void DeletePointCloud(PointCloud* c)
	{
		if (c->grid)
		{
			Destroy((GridPointCloud*)c);
			delete(c, (ulong)sizeof(GridPointCloud));
		}
		else
		{
			Destroy(c);
			delete(c, (ulong)sizeof(PointCloud));
		}
	}

	internal unsafe static Rec_PointCloud* AddOpenCloud(SdkImpl* c, PointCloud* cloud)
	{
		CloudVector* clouds = &c->clouds;
		if (clouds->_Mylast == clouds->_Myend)
		{
			ulong capacity = GrowCapacity(clouds, (ulong)sizeof(CloudPtr));
			Reallocate(clouds, Allocate(GetAllocator(clouds), capacity), capacity, (ulong)sizeof(CloudPtr));
		}
		(clouds->_Mylast++)->cloud = cloud;
		return (Rec_PointCloud*)cloud;
	}

	/// <summary>
	/// Clears the error code and finds theCloud among the open clouds. An unknown cloud gives null
	/// and Rec_InvalidCloud.
	/// </summary>
	internal unsafe static PointCloud* FindOpenCloud(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		c->errorCode = 0;
		for (CloudPtr* ptr = c->clouds._Myfirst; ptr < c->clouds._Mylast; ptr++)
		{
			if (ptr->cloud == theCloud)
			{
				return ptr->cloud;
			}
		}
		c->errorCode = (int)Rec_ErrorCode.Rec_InvalidCloud;
		return null;
	}

	/// <summary>
	/// The grid of a structured cloud, or null with Rec_NotStructured.
	/// </summary>
	internal unsafe static GridPointCloud* AsGrid(SdkImpl* c, PointCloud* cloud)
	{
		if (cloud != null && !cloud->grid)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_NotStructured;
		}
		return (cloud != null && cloud->grid) ? (GridPointCloud*)cloud : null;
	}

	internal unsafe static uint NumPoints(PointCloud* c)
	{
		return (uint)(c->flags._Mylast - c->flags._Myfirst);
	}

	/// <summary>
	/// Checks that index addresses a point of cloud; otherwise sets Rec_IndexOutOfRange.
	/// </summary>
	internal unsafe static bool IsPointIndex(SdkImpl* c, PointCloud* cloud, uint index)
	{
		if (cloud == null)
		{
			return false;
		}
		if (index >= NumPoints(cloud))
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_IndexOutOfRange;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Turns a row and column of a structured cloud into a point index, row by row. A plain cloud
	/// gives Rec_NotStructured, a place off the grid Rec_IndexOutOfRange.
	/// </summary>
	internal unsafe static bool GridIndex(SdkImpl* c, PointCloud* cloud, uint row, uint col, uint* index)
	{
		GridPointCloud* ptr = AsGrid(c, cloud);
		if (ptr == null)
		{
			return false;
		}
		if (row >= ptr->height || col >= ptr->width)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_IndexOutOfRange;
			return false;
		}
		*index = row * ptr->width + col;
		return true;
	}

	internal unsafe static Rec_PointCloud* CreateEmptyUnstructuredCloud(SdkImpl* c, uint numPoints)
	{
		c->errorCode = 0;
		PointCloud* ptr = CreatePointCloud();
		ResizePoints(ptr, numPoints);
		return AddOpenCloud(c, ptr);
	}

	internal unsafe static Rec_PointCloud* CreateEmptyStructuredCloud(SdkImpl* c, uint width, uint height)
	{
		c->errorCode = 0;
		return AddOpenCloud(c, (PointCloud*)CreateGridPointCloud(width, height));
	}

	internal unsafe static void CloseCloud(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* cloud = FindOpenCloud(c, theCloud);
		if (cloud != null)
		{
			CloudPtr* entry = c->clouds._Myfirst;
			while (entry->cloud != cloud)
			{
				entry++;
			}
			*entry = *(--c->clouds._Mylast);
			DeletePointCloud(cloud);
		}
	}

	internal unsafe static bool IsStructured(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr == null)
		{
			return false;
		}
		return ptr->grid ? IsStructured((GridPointCloud*)ptr) : IsStructured(ptr);
	}

	internal unsafe static uint GetNumPoints(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? 0u : NumPoints(ptr);
	}

	internal unsafe static uint GetNumValidPoints(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? 0u : NumValidPoints(ptr);
	}

	internal unsafe static uint NumValidPoints(PointCloud* c)
	{
		uint count = 0u;
		for (Rec_PointFlags* flag = c->flags._Myfirst; flag < c->flags._Mylast; flag++)
		{
			if ((*flag & Rec_PointFlags.Rec_PointValid) != 0)
			{
				count++;
			}
		}
		return count;
	}

	internal unsafe static uint GetWidth(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		GridPointCloud* ptr = AsGrid(c, FindOpenCloud(c, theCloud));
		return (ptr == null) ? 0u : ptr->width;
	}

	internal unsafe static uint GetHeight(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		GridPointCloud* ptr = AsGrid(c, FindOpenCloud(c, theCloud));
		return (ptr == null) ? 0u : ptr->height;
	}

	internal unsafe static void GetPoint(SdkImpl* c, Rec_PointCloud* theCloud, uint pointIdx, float* xyz)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (IsPointIndex(c, ptr, pointIdx))
		{
			*(Point3f*)xyz = ptr->points._Myfirst[pointIdx];
		}
	}

	internal unsafe static void GetPoint(SdkImpl* c, Rec_PointCloud* theCloud, uint row, uint col, float* xyz)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		uint index;
		if (GridIndex(c, ptr, row, col, &index))
		{
			*(Point3f*)xyz = ptr->points._Myfirst[index];
		}
	}

	internal unsafe static float* GetPointsRawBuffer(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? null : (float*)ptr->points._Myfirst;
	}

	internal unsafe static Rec_PointFlags* GetPointFlagsRawBuffer(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? null : ptr->flags._Myfirst;
	}

	internal unsafe static void SetPoint(SdkImpl* c, Rec_PointCloud* theCloud, uint pointIdx, float* xyz)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (IsPointIndex(c, ptr, pointIdx))
		{
			ptr->points._Myfirst[pointIdx] = *(Point3f*)xyz;
		}
	}

	internal unsafe static void SetPointFromRowCol(SdkImpl* c, Rec_PointCloud* theCloud, uint row, uint col, float* xyz)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		uint index;
		if (GridIndex(c, ptr, row, col, &index))
		{
			ptr->points._Myfirst[index] = *(Point3f*)xyz;
		}
	}

	internal unsafe static void SetPointFlags(SdkImpl* c, Rec_PointCloud* theCloud, uint pointIdx, Rec_PointFlags flags)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (IsPointIndex(c, ptr, pointIdx))
		{
			ptr->flags._Myfirst[pointIdx] = flags;
		}
	}

	internal unsafe static void SetPointFlags(SdkImpl* c, Rec_PointCloud* theCloud, uint row, uint col, Rec_PointFlags flags)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		uint index;
		if (GridIndex(c, ptr, row, col, &index))
		{
			ptr->flags._Myfirst[index] = flags;
		}
	}

	/// <summary>
	/// The bytes held by the open clouds.
	/// </summary>
	internal unsafe static ulong GetRAMUsed(SdkImpl* c)
	{
		ulong size = 0uL;
		for (CloudPtr* entry = c->clouds._Myfirst; entry < c->clouds._Mylast; entry++)
		{
			size += entry->cloud->grid ? GetSizeInBytes((GridPointCloud*)entry->cloud) : bcs(entry->cloud);
		}
		return size;
	}

	/// <summary>
	/// Closes every open cloud.
	/// </summary>
	internal unsafe static void CloseAllClouds(SdkImpl* c)
	{
		while (c->clouds._Mylast > c->clouds._Myfirst)
		{
			DeletePointCloud((--c->clouds._Mylast)->cloud);
		}
		c->errorCode = 0;
	}

	internal unsafe static sbyte* CopyString(sbyte* s)
	{
		ulong size = (ulong)StringLength(s) + 1;
		sbyte* copy = (sbyte*)Allocate((cc*)null, size);
		Buffer.MemoryCopy(s, copy, size, size);
		return copy;
	}

	internal unsafe static void FreeString(sbyte* s)
	{
		if (s != null)
		{
			Deallocate(s, (ulong)StringLength(s) + 1);
		}
	}

	internal unsafe static void FreeWideString(char* s)
	{
		if (s != null)
		{
			Deallocate(s, (ulong)(new string(s).Length + 1) * 2);
		}
	}

	internal unsafe static int StringLength(sbyte* s)
	{
		int i = 0;
		while (s[i] != 0)
		{
			i++;
		}
		return i;
	}
}
