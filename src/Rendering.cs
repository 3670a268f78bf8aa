using System;
using b;
using Rec3Sdk;

internal partial class Module1
{
	internal unsafe static void GetGlobalPoseMatrix(SdkImpl* c, Rec_PointCloud* theCloud, double* gpm)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr != null)
		{
			Buffer.MemoryCopy(ptr->globalPose, gpm, 128L, 128L);
		}
	}

	internal unsafe static void SetGlobalPoseMatrix(SdkImpl* c, Rec_PointCloud* theCloud, double* gpm)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr != null)
		{
			Buffer.MemoryCopy(gpm, ptr->globalPose, 128L, 128L);
		}
	}

	/// <summary>
	/// Point i of cloud in world coordinates: the pose is a row-major 4x4 matrix applied to
	/// (x, y, z, 1), its translation in elements 3, 7 and 11.
	/// </summary>
	internal unsafe static void GetWorldPoint(PointCloud* c, ulong i, double* world)
	{
		float* xyz = c->points._Myfirst[i].xyz;
		for (int j = 0; j < 3; j++)
		{
			double* ptr = c->globalPose + j * 4;
			world[j] = *ptr * xyz[0] + ptr[1] * xyz[1] + ptr[2] * xyz[2] + ptr[3];
		}
	}

	/// <summary>
	/// The corners of the box around the cloud's valid points in world coordinates. With no valid
	/// point the box stays empty: bbmin at +infinity, bbmax at -infinity.
	/// </summary>
	internal unsafe static void GetBoundingBox(SdkImpl* c, Rec_PointCloud* theCloud, double* bbmin, double* bbmax)
	{
		PointCloud* cloud = FindOpenCloud(c, theCloud);
		if (cloud == null)
		{
			return;
		}
		double* world = stackalloc double[3];
		for (int i = 0; i < 3; i++)
		{
			bbmin[i] = double.PositiveInfinity;
			bbmax[i] = double.NegativeInfinity;
		}
		for (uint pointIdx = 0u; pointIdx < NumPoints(cloud); pointIdx++)
		{
			if ((cloud->flags._Myfirst[pointIdx] & Rec_PointFlags.Rec_PointValid) != 0)
			{
				GetWorldPoint(cloud, pointIdx, world);
				for (int j = 0; j < 3; j++)
				{
					bbmin[j] = Math.Min(bbmin[j], world[j]);
					bbmax[j] = Math.Max(bbmax[j], world[j]);
				}
			}
		}
	}

	internal unsafe static int GetRenderingLayerIdx(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return (ptr == null) ? (-1) : ptr->renderingLayerIdx;
	}

	/// <summary>
	/// Sets the colour layer that gives the rendered colours; -1 for none. Any other index that
	/// names no layer gives Rec_IndexOutOfRange.
	/// </summary>
	internal unsafe static void SetRenderingLayerIdx(SdkImpl* c, Rec_PointCloud* theCloud, int idx)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr != null)
		{
			if (idx < -1 || idx >= ptr->colorLayers._Mylast - ptr->colorLayers._Myfirst)
			{
				c->errorCode = (int)Rec_ErrorCode.Rec_IndexOutOfRange;
			}
			else
			{
				ptr->renderingLayerIdx = idx;
			}
		}
	}

	internal unsafe static bool IsVisible(SdkImpl* c, Rec_PointCloud* theCloud)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		return ptr != null && ptr->visible;
	}

	internal unsafe static void SetVisible(SdkImpl* c, Rec_PointCloud* theCloud, bool visible)
	{
		PointCloud* ptr = FindOpenCloud(c, theCloud);
		if (ptr != null)
		{
			ptr->visible = visible;
		}
	}

	internal unsafe static SmartSubsampler* ConstructSmartSubsampler(SmartSubsampler* c, ulong total, ulong maxPoints)
	{
		*c = default(SmartSubsampler);
		c->total = total;
		c->maxPoints = maxPoints;
		return c;
	}

	/// <summary>
	/// Whether to keep the next point offered: the k-th of total is kept when the share of
	/// maxPoints reached by k + 1 points passes the number kept so far.
	/// </summary>
	internal unsafe static bool KeepNext(SmartSubsampler* c)
	{
		c->offered++;
		if (c->offered * c->maxPoints / c->total > c->kept)
		{
			c->kept++;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Writes the valid points of the open, visible clouds in world coordinates less
	/// renderingOffset, as xyz floats, with an RGB triple each: the first three bytes of the
	/// cloud's rendering layer when its fields are at least three one-byte codes, white otherwise.
	/// At most maxPointsVisible points, thinned evenly over all the clouds. Returns the number
	/// written.
	/// </summary>
	internal unsafe static ulong GetPointsForRendering(SdkImpl* c, double* renderingOffset, float* points, byte* color, ulong maxPointsVisible)
	{
		c->errorCode = 0;
		ulong total = 0uL;
		for (CloudPtr* entry = c->clouds._Myfirst; entry < c->clouds._Mylast; entry++)
		{
			total += entry->cloud->visible ? NumValidPoints(entry->cloud) : 0u;
		}
		SmartSubsampler smartSubsampler;
		ConstructSmartSubsampler(&smartSubsampler, total, maxPointsVisible);
		double* world = stackalloc double[3];
		ulong written = 0uL;
		for (CloudPtr* entry = c->clouds._Myfirst; entry < c->clouds._Mylast; entry++)
		{
			PointCloud* cloud = entry->cloud;
			if (!cloud->visible)
			{
				continue;
			}
			ColorLayer* layer = (cloud->renderingLayerIdx >= 0) ? cloud->colorLayers._Myfirst[cloud->renderingLayerIdx]._Myptr : null;
			if (layer != null && (layer->numFields < 3 || layer->fieldSize != layer->numFields))
			{
				layer = null;
			}
			for (uint pointIdx = 0u; pointIdx < NumPoints(cloud); pointIdx++)
			{
				if ((cloud->flags._Myfirst[pointIdx] & Rec_PointFlags.Rec_PointValid) == 0 || !KeepNext(&smartSubsampler))
				{
					continue;
				}
				GetWorldPoint(cloud, pointIdx, world);
				RGBcolor* rgb = (RGBcolor*)(color + written * 3);
				for (int i = 0; i < 3; i++)
				{
					points[written * 3 + (ulong)i] = (float)(world[i] - renderingOffset[i]);
				}
				*rgb = (layer != null) ? (*(RGBcolor*)(layer->data._Myfirst + (ulong)pointIdx * layer->fieldSize)) : new RGBcolor
				{
					r = byte.MaxValue,
					g = byte.MaxValue,
					b = byte.MaxValue
				};
				written++;
			}
		}
		Destroy(&smartSubsampler);
		return written;
	}
}
