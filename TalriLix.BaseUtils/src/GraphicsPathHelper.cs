/*
 * Builds a closed `GraphicsPath` for a rectangle whose chosen corners are rounded and whose other
 * corners are square, for drawing or clipping rounded controls. `RoundStyle` picks which corners
 * get arcs. `GraphicsPath` joins consecutive figures with straight lines, so each case adds only
 * the arcs plus the straight edges that the automatic joins do not cover. `CloseFigure` draws the
 * final edge back to the start.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TalriLix.BaseUtils
{
	/// <summary>
	/// GraphicsPathHelper 的摘要说明。
	/// </summary>
	public static class GraphicsPathHelper
	{
		/// <summary>
		/// 创建圆角矩形的GraphicsPath
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="radius"></param>
		/// <param name="style"></param>
		/// <param name="correction">修正参数，当为true时，矩形将在 rect.Right 和 rect.Bottom 处产生一个像素的空白。
		/// 该参数配合 Graphics.SmoothingMode 使用效果更好。</param>
		/// <returns></returns>
		public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
		{
			GraphicsPath path = new GraphicsPath();
			// With correction, the right and bottom edges move in by one pixel, so for rect
			// (0,0,100,50) the right edge is drawn at x = 99 instead of 100.
			int c = correction ? 1 : 0;
			switch (style)
			{
				// A style outside these cases adds nothing, leaving an empty path.
				case RoundStyle.None:
					path.AddRectangle(rect);
					break;
				case RoundStyle.All:
					// `radius` is the side of each arc's bounding square, so the visible curve
					// spans `radius` pixels, not twice that. Arcs run clockwise from the top-left.
					path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
					path.AddArc(rect.Right - radius - c, rect.Y, radius, radius, 270, 90);
					path.AddArc(rect.Right - radius - c, rect.Bottom - radius - c, radius, radius, 0, 90);
					path.AddArc(rect.X, rect.Bottom - radius - c, radius, radius, 90, 90);
					break;
				case RoundStyle.Left:
					path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
					// Covers the whole right side as square; the joins from the top-left arc and
					// to the bottom-left arc fill in the top and bottom edges.
					path.AddLine(rect.Right - c, rect.Y, rect.Right - c, rect.Bottom - c);
					path.AddArc(rect.X, rect.Bottom - radius - c, radius, radius, 90, 90);
					break;
				case RoundStyle.Right:
					path.AddArc(rect.Right - radius - c, rect.Y, radius, radius, 270, 90);
					path.AddArc(rect.Right - radius - c, rect.Bottom - radius - c, radius, radius, 0, 90);
					// The left edge runs upward so that `CloseFigure` leads back to the start of
					// the top-right arc.
					path.AddLine(rect.X, rect.Bottom - c, rect.X, rect.Y);
					break;
				case RoundStyle.Top:
					path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
					path.AddArc(rect.Right - radius - c, rect.Y, radius, radius, 270, 90);
					path.AddLine(rect.Right - c, rect.Bottom - c, rect.X, rect.Bottom - c);
					break;
				case RoundStyle.Bottom:
					path.AddArc(rect.Right - radius - c, rect.Bottom - radius - c, radius, radius, 0, 90);
					path.AddArc(rect.X, rect.Bottom - radius - c, radius, radius, 90, 90);
					// Drawn left to right along the top; closing then returns down the right side
					// to the first arc.
					path.AddLine(rect.X, rect.Y, rect.Right - c, rect.Y);
					break;
				case RoundStyle.BottomLeft:
					// The arc ends on the left edge, so the automatic join climbs to (X, Y), and
					// closing draws the bottom edge from the bottom-right corner back to the arc
					// start.
					path.AddArc(rect.X, rect.Bottom - radius - c, radius, radius, 90, 90);
					path.AddLine(rect.X, rect.Y, rect.Right - c, rect.Y);
					path.AddLine(rect.Right - c, rect.Y, rect.Right - c, rect.Bottom - c);
					break;
				case RoundStyle.BottomRight:
					path.AddArc(rect.Right - radius - c, rect.Bottom - radius - c, radius, radius, 0, 90);
					// The automatic join from the arc's end supplies the bottom edge up to (X,
					// Bottom - c), and closing supplies the right edge.
					path.AddLine(rect.X, rect.Bottom - c, rect.X, rect.Y);
					path.AddLine(rect.X, rect.Y, rect.Right - c, rect.Y);
					break;
			}
			path.CloseFigure();
			return path;
		}
	}
}
