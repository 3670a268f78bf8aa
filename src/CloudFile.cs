using System;
using System.Globalization;
using System.IO;
using b;
using Rec3Sdk;

/// <summary>
/// A saved cloud is one file: the XML header printed by TinyXML (a PointCloud element whose
/// attributes say what the cloud needs to come back, with one ColorLayer element per layer), a NUL
/// byte, then the points (12 bytes each), the flags (4 bytes each) and each layer's data in order.
/// </summary>
internal partial class Module1
{
	/// <summary>
	/// _wfsopen's share flag that lets others read and write the file too.
	/// </summary>
	internal const int _SH_DENYNO = 0x40;

	internal unsafe static void SetFilepath(SdkImpl* c, Rec_PointCloud* theCloud, char* filePath)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr != null)
		{
			SetFilepath(ptr, filePath);
		}
	}

	internal unsafe static void SetFilepath(PointCloud* c, char* filePath)
	{
		char* oldPath = c->filepath;
		ulong length = (ulong)new string(filePath).Length + 1;
		c->filepath = Allocate((cy*)null, length);
		Buffer.MemoryCopy(filePath, c->filepath, length * 2, length * 2);
		FreeWideString(oldPath);
	}

	internal unsafe static char* GetFilepath(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? null : ptr->filepath;
	}

	internal unsafe static sbyte* GetSensorUsed(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? null : ptr->sensor;
	}

	internal unsafe static void WriteExtraXml(GridPointCloud* c, TiXmlElement* el)
	{
		SetAttribute(el, "width", c->width.ToString(CultureInfo.InvariantCulture));
		SetAttribute(el, "height", c->height.ToString(CultureInfo.InvariantCulture));
	}

	internal unsafe static void ReadExtraXml(GridPointCloud* c, TiXmlElement* element)
	{
		uint.TryParse(new string(Attribute(element, "width")), NumberStyles.None, CultureInfo.InvariantCulture, out c->width);
		uint.TryParse(new string(Attribute(element, "height")), NumberStyles.None, CultureInfo.InvariantCulture, out c->height);
	}

	/// <summary>
	/// Writes the cloud to its path. No path gives Rec_NoFilepath, a file that cannot be opened or
	/// written Rec_WriteFailed.
	/// </summary>
	internal unsafe static void Save(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* cloud = FindOpenCloud(c, theCloud);
		if (cloud == null)
		{
			return;
		}
		if (cloud->filepath == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_NoFilepath;
			return;
		}
		_iobuf* file;
		fixed (char* mode = "wb")
		{
			file = _wfsopen(cloud->filepath, mode, _SH_DENYNO);
		}
		if (file == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_WriteFailed;
			return;
		}
		TiXmlDocument document;
		TiXmlDocumentConstruct(&document);
		TiXmlDeclaration* declaration = (TiXmlDeclaration*)@new((ulong)sizeof(TiXmlDeclaration));
		TiXmlDeclarationConstruct(declaration, "1.0", "UTF-8", "");
		LinkEndChild(&document, declaration);
		TiXmlElement* root = NewElement("PointCloud");
		LinkEndChild(&document, root);
		SetAttribute(root, "structured", cloud->grid ? "1" : "0");
		SetAttribute(root, "numPoints", NumPoints(cloud).ToString(CultureInfo.InvariantCulture));
		SetAttribute(root, "sensor", cloud->sensor);
		string[] pose = new string[16];
		for (int i = 0; i < 16; i++)
		{
			pose[i] = cloud->globalPose[i].ToString("G17", CultureInfo.InvariantCulture);
		}
		SetAttribute(root, "pose", string.Join(" ", pose));
		if (cloud->grid)
		{
			WriteExtraXml((GridPointCloud*)cloud, root);
		}
		else
		{
			WriteExtraXml(cloud, root);
		}
		for (ColorLayerPtr* layer = cloud->colorLayers._Myfirst; layer < cloud->colorLayers._Mylast; layer++)
		{
			TiXmlElement* layerElement = NewElement("ColorLayer");
			SetAttribute(layerElement, "name", layer->_Myptr->name);
			SetAttribute(layerElement, "dataType", layer->_Myptr->dataType);
			LinkEndChild(root, layerElement);
		}
		Print(&document, file, 0);
		TiXmlDocumentDestroy(&document);
		bool written = fputc(0, file) == 0 && WriteBuffer(file, &cloud->points) && WriteBuffer(file, &cloud->flags);
		for (ColorLayerPtr* layer = cloud->colorLayers._Myfirst; layer < cloud->colorLayers._Mylast; layer++)
		{
			written = written && WriteBuffer(file, &layer->_Myptr->data);
		}
		if ((fclose(file) != 0) | !written)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_WriteFailed;
		}
	}

	/// <summary>
	/// Writes or reads the elements of the vector at c (its first and last pointers), whole.
	/// </summary>
	internal unsafe static bool WriteBuffer(_iobuf* file, void* c)
	{
		byte** ptr = (byte**)c;
		ulong num = (ulong)(ptr[1] - *ptr);
		return fwrite(*ptr, 1uL, num, file) == num;
	}

	internal unsafe static bool ReadBuffer(_iobuf* file, void* c)
	{
		byte** ptr = (byte**)c;
		ulong num = (ulong)(ptr[1] - *ptr);
		return fread(*ptr, 1uL, num, file) == num;
	}

	/// <summary>
	/// Opens a saved cloud and adds it to the open ones. A file that cannot be opened gives
	/// Rec_FileNotFound, one that is not a whole cloud Rec_InvalidFile; both answer null.
	/// </summary>
	internal unsafe static Rec_PointCloud* OpenFile(SdkImpl* c, char* fileName)
	{
		c->errorCode = 0;
		_iobuf* file;
		fixed (char* mode = "rb")
		{
			file = _wfsopen(fileName, mode, _SH_DENYNO);
		}
		if (file == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_FileNotFound;
			return null;
		}
		MemoryStream header = new MemoryStream();
		int ch;
		while ((ch = fgetc(file)) > 0)
		{
			header.WriteByte((byte)ch);
		}
		header.WriteByte(0);
		PointCloud* cloud = null;
		TiXmlDocument document;
		TiXmlDocumentConstruct(&document);
		fixed (byte* text = header.GetBuffer())
		{
			Parse(&document, (sbyte*)text, null, 0);
		}
		TiXmlElement* root = FirstChildElement(&document, "PointCloud");
		if (ch == 0 && root != null)
		{
			cloud = ReadCloud(c, file, root);
		}
		TiXmlDocumentDestroy(&document);
		fclose(file);
		if (cloud == null)
		{
			c->errorCode = (int)Rec_ErrorCode.Rec_InvalidFile;
			return null;
		}
		SetFilepath(cloud, fileName);
		return AddOpenCloud(c, cloud);
	}

	/// <summary>
	/// Builds the cloud that element describes and reads its buffers from file. Null where the
	/// header and the data do not make a whole cloud.
	/// </summary>
	internal unsafe static PointCloud* ReadCloud(SdkImpl* c, _iobuf* file, TiXmlElement* element)
	{
		string[] pose = new string(Attribute(element, "pose")).Split(' ');
		if (pose.Length != 16 || !uint.TryParse(new string(Attribute(element, "numPoints")), NumberStyles.None, CultureInfo.InvariantCulture, out var numPoints))
		{
			return null;
		}
		PointCloud* cloud;
		bool complete = true;
		if (new string(Attribute(element, "structured")) == "1")
		{
			GridPointCloud* grid = CreateGridPointCloud(0u, 0u);
			ReadExtraXml(grid, element);
			complete = (ulong)grid->width * grid->height == numPoints;
			cloud = (PointCloud*)grid;
		}
		else
		{
			cloud = CreatePointCloud();
			ReadExtraXml(cloud, element);
		}
		ResizePoints(cloud, numPoints);
		for (int i = 0; i < 16; i++)
		{
			complete &= double.TryParse(pose[i], NumberStyles.Float, CultureInfo.InvariantCulture, out cloud->globalPose[i]);
		}
		sbyte* sensor = Attribute(element, "sensor");
		if (sensor != null)
		{
			FreeString(cloud->sensor);
			cloud->sensor = CopyString(sensor);
		}
		for (TiXmlElement* layerElement = FirstChildElement(element, "ColorLayer"); layerElement != null; layerElement = NextSiblingElement(layerElement, "ColorLayer"))
		{
			sbyte* name = Attribute(layerElement, "name");
			sbyte* dataType = Attribute(layerElement, "dataType");
			complete &= name != null && dataType != null && AddColorLayer(c, cloud, name, dataType) != null;
		}
		complete = complete && ReadBuffer(file, &cloud->points) && ReadBuffer(file, &cloud->flags);
		for (ColorLayerPtr* layer = cloud->colorLayers._Myfirst; layer < cloud->colorLayers._Mylast; layer++)
		{
			complete = complete && ReadBuffer(file, &layer->_Myptr->data);
		}
		if (!complete)
		{
			DeletePointCloud(cloud);
			return null;
		}
		return cloud;
	}
}
