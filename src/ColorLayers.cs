/*
 * Keeps per-point data as colour layers of a cloud. Each layer owns a byte buffer with one field
 * of fieldSize bytes per point and sits in its cloud's colorLayers vector. The handles given out
 * are the ColorLayer pointers themselves. Every lookup by handle goes through FindColorLayer,
 * which clears the error code and scans all open clouds. Point access is checked against the
 * layer's own cloud by IsPointIndex or GridIndex.
 */
using b;
using Rec3Sdk;

internal partial class Module1
{
	/// <summary>
	/// Frees the layer's name, data type and data buffer, but not the ColorLayer block itself.
	/// </summary>
	internal unsafe static void bff(ColorLayer* c)
	{
		FreeString(c->name);
		FreeString(c->dataType);
		Destroy(&c->data);
	}

	internal unsafe static Rec_ColorLayer* AddColorLayer(SdkImpl* c, Rec_PointCloud* theCloud, sbyte* colorName, sbyte* dataType)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? null : (Rec_ColorLayer*)AddColorLayer(c, ptr, colorName, dataType);
	}

	/// <summary>
	/// Adds a layer of one dataType field per point. Every character of dataType must be a type
	/// code that GetTypeCodeSize knows; otherwise the answer is null with Rec_InvalidDataType.
	/// </summary>
	internal unsafe static ColorLayer* AddColorLayer(SdkImpl* c, PointCloud* cloud, sbyte* colorName, sbyte* dataType)
	{
		// The loop stops at the first code that GetTypeCodeSize answers negatively for, leaving i
		// on it; if the second code is unknown, i ends at 1 and dataType[1] is not NUL, so the
		// check below rejects the type.
		int fieldSize = 0;
		int i;
		for (i = 0; dataType[i] != 0; i++)
		{
			int typeCodeSize = GetTypeCodeSize(dataType + i);
			if (typeCodeSize < 0)
			{
				break;
			}
			fieldSize += typeCodeSize;
		}
		// i == 0 catches an empty dataType.
		if (i == 0 || dataType[i] != 0)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_InvalidDataType;
			return null;
		}
		ColorLayer* layer = (ColorLayer*)@new((ulong)sizeof(ColorLayer));
		*layer = default(ColorLayer);
		layer->cloud = cloud;
		layer->name = CopyString(colorName);
		layer->dataType = CopyString(dataType);
		layer->numFields = (ushort)i;
		layer->fieldSize = (ushort)fieldSize;
		// NumPoints times fieldSize bytes, zeroed by Resize; 12 points of a 3-byte field take 36
		// bytes.
		ulong dataSize = (ulong)NumPoints(cloud) * (ulong)fieldSize;
		Resize(&layer->data, Allocate(GetAllocator(&layer->data), dataSize), dataSize, 1uL);
		ColorLayerVector* colorLayers = &cloud->colorLayers;
		// A full vector grows by half, by at least one: capacity 0 becomes 1, 2 becomes 3, 4
		// becomes 6.
		if (colorLayers->_Mylast == colorLayers->_Myend)
		{
			ulong capacity = GrowCapacity(colorLayers, (ulong)sizeof(ColorLayerPtr));
			Reallocate(colorLayers, Allocate((hg*)colorLayers, capacity), capacity, (ulong)sizeof(ColorLayerPtr));
		}
		(colorLayers->_Mylast++)->_Myptr = layer;
		return layer;
	}

	/// <summary>
	/// Clears the error code and finds theColor among the layers of the open clouds. An unknown
	/// layer gives null and Rec_InvalidColorLayer.
	/// </summary>
	internal unsafe static ColorLayer* FindColorLayer(SdkImpl* c, Rec_ColorLayer* theColor)
	{
		c->errorCode = 0;
		// A layer handle is found only while its cloud is open; once the cloud is closed, the
		// layer is unknown here.
		for (CloudPtr* entry = c->clouds._Myfirst; entry < c->clouds._Mylast; entry++)
		{
			for (ColorLayerPtr* layer = entry->cloud->colorLayers._Myfirst; layer < entry->cloud->colorLayers._Mylast; layer++)
			{
				if (layer->_Myptr == theColor)
				{
					return layer->_Myptr;
				}
			}
		}
		c->errorCode = (int)Rec_ErrorCode.Rec_InvalidColorLayer;
		return null;
	}

	internal unsafe static int GetNumColorLayers(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? 0 : (int)(ptr->colorLayers._Mylast - ptr->colorLayers._Myfirst);
	}

	internal unsafe static Rec_ColorLayer* GetColorLayer(SdkImpl* c, Rec_PointCloud* theCloud, int colorLayerIdx)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr == null)
		{
			return null;
		}
		if (colorLayerIdx < 0 || colorLayerIdx >= ptr->colorLayers._Mylast - ptr->colorLayers._Myfirst)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_IndexOutOfRange;
			return null;
		}
		return (Rec_ColorLayer*)ptr->colorLayers._Myfirst[colorLayerIdx]._Myptr;
	}

	internal unsafe static Rec_ColorLayer* FindColorLayerByName(SdkImpl* c, Rec_PointCloud* theCloud, sbyte* colorName)
	{
		PointCloud* cloud = FindOpenCloud(c, theCloud);
		if (cloud == null)
		{
			return null;
		}
		for (ColorLayerPtr* layer = cloud->colorLayers._Myfirst; layer < cloud->colorLayers._Mylast; layer++)
		{
			// Names are compared by content; with duplicate names the earliest layer wins.
			if (new string(layer->_Myptr->name) == new string(colorName))
			{
				return (Rec_ColorLayer*)layer->_Myptr;
			}
		}
		c->errorCode = (int)Rec_ErrorCode.Rec_ColorLayerNotFound;
		return null;
	}

	internal unsafe static sbyte* GetColorLayerName(SdkImpl* c, Rec_ColorLayer* theColor)
	{
		ColorLayer* ptr = FindColorLayer(c, theColor);
		return (ptr == null) ? null : ptr->name;
	}

	internal unsafe static ushort GetNumFields(SdkImpl* c, Rec_ColorLayer* theColor)
	{
		ColorLayer* ptr = FindColorLayer(c, theColor);
		return (ptr == null) ? (ushort)0 : ptr->numFields;
	}

	internal unsafe static sbyte* GetDataType(SdkImpl* c, Rec_ColorLayer* theColor)
	{
		ColorLayer* ptr = FindColorLayer(c, theColor);
		return (ptr == null) ? null : ptr->dataType;
	}

	internal unsafe static ushort GetDataFieldSize(SdkImpl* c, Rec_ColorLayer* theColor)
	{
		ColorLayer* ptr = FindColorLayer(c, theColor);
		return (ptr == null) ? (ushort)0 : ptr->fieldSize;
	}

	internal unsafe static byte* GetDataField(SdkImpl* c, Rec_ColorLayer* theColor, uint i)
	{
		ColorLayer* ptr = FindColorLayer(c, theColor);
		// IsPointIndex checks i against the layer's own cloud and sets Rec_IndexOutOfRange past
		// its end.
		if (ptr == null || !IsPointIndex(c, ptr->cloud, i))
		{
			return null;
		}
		// Field i starts i * fieldSize bytes in, widened to ulong first: point 5 of a 3-byte field
		// is at byte 15.
		return ptr->data._Myfirst + (ulong)i * ptr->fieldSize;
	}

	internal unsafe static byte* GetDataField(SdkImpl* c, Rec_ColorLayer* theColor, uint row, uint col)
	{
		ColorLayer* ptr = FindColorLayer(c, theColor);
		uint num;
		// GridIndex gives row * width + col, so on a 4-wide grid row 2, col 1 is point 9, at byte
		// 27 of a 3-byte layer.
		if (ptr == null || !GridIndex(c, ptr->cloud, row, col, &num))
		{
			return null;
		}
		return ptr->data._Myfirst + (ulong)num * ptr->fieldSize;
	}

	internal unsafe static byte* GetDataRawBuffer(SdkImpl* c, Rec_ColorLayer* theColor)
	{
		ColorLayer* ptr = FindColorLayer(c, theColor);
		return (ptr == null) ? null : ptr->data._Myfirst;
	}

	/// <summary>
	/// Point i's field as floats. Only a layer whose every type code is a float ('F' or 'f') has
	/// one; any other gives null and Rec_InvalidDataType.
	/// </summary>
	internal unsafe static float* GetFloatDataField(SdkImpl* c, Rec_ColorLayer* theColor, uint i)
	{
		ColorLayer* layer = FindColorLayer(c, theColor);
		if (layer == null)
		{
			return null;
		}
		for (sbyte* code = layer->dataType; *code != 0; code++)
		{
			// OR with 0x20 sets the ASCII lower-case bit, so 'F' and 'f' both pass.
			if ((*code | 0x20) != 'f')
			{
				c->errorCode = (int)Rec_ErrorCode.Rec_InvalidDataType;
				return null;
			}
		}
		// GetDataField looks the layer up again and does the index check.
		return (float*)GetDataField(c, theColor, i);
	}
}
