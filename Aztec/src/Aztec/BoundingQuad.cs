namespace Aztec {
	using System;
	using System.Collections;
    using SELTANIA.Vision;


	public class BoundingQuad
	{ 
		private double[] edgeLengths;
		public ArrayList edges = new ArrayList();
        public GridPoint corner1 = new GridPoint(0, 0);
        public GridPoint corner2 = new GridPoint(0, 0);
        public GridPoint corner3 = new GridPoint(0, 0);
        public GridPoint corner4 = new GridPoint(0, 0);
        private int orderIndex = 0;
        private double baseAngle = 0;
		public double Spacing = 0;

		/// <summary>
		/// regions must hold at least one element, and its elements must be Blob. The first element
		/// gives the angle and width, and the last gives the opposite corner.
		/// </summary>
		public BoundingQuad(ArrayList regions)
		{	
			edges = regions;
            Blob topLeft = (Blob) regions[0];
            Blob bottomRight = (Blob)regions[regions.Count - 1];
			
            double angle = topLeft.Diagonal().Angle() - 90;

			baseAngle = angle;
			
            double width = topLeft.Width();
            // Turns the width into x and y offsets along the angle of the first segment less 90
            // degrees. corner2 and corner4 are these offsets applied in opposite directions from
            // corner1 and corner3, rounded to whole pixels.
            double dx = width * System.Math.Cos(Degrees.ToRadians(angle));
            double dy = width * System.Math.Sin(Degrees.ToRadians(angle));

			corner1 = topLeft.TopLeft;
            corner2 = new GridPoint(System.Math.Round(corner1.X - dy), System.Math.Round(corner1.Y + dx));

            corner3 = bottomRight.BottomRight;
            corner4 = new GridPoint(System.Math.Round(corner3.X + dy), System.Math.Round(corner3.Y - dx));
		}
		
		public ArrayList GetSegmentList(){
		ArrayList segments = new ArrayList();
		
		for(int i=0; i<edges.Count; i++){
            Blob region = (Blob)edges[i];
            segments.Add(region.Diagonal());
		}
		
		return segments;
		}
		
        public Segment[] GetSegments() {
            Segment[] segments = new Segment[edges.Count];
 
            for (int i = 0; i < edges.Count; i++) {
                Blob region = (Blob)edges[i];
            segments[i] = region.Diagonal();
		}
		return segments;
		}
		
        public double FirstEdgeAngle() {
           return ((Blob)edges[0]).Diagonal().Angle();
        }
		public double FirstEdgeWidth() {
            return ((Blob)edges[0]).Width();
		}
		public void SetEdgeLengths(double[] lengths) {
		edgeLengths = lengths;
		}
		public double[] EdgeLengths() {
		return edgeLengths;
		}
        public void SetOrderIndex(int index) {
            orderIndex = index;
        }
       public int OrderIndex() {
            return orderIndex;
        }
		public double BaseAngle() {
		return baseAngle;
		}
		/// <summary>
		/// Draws every edge segment over bitmap and writes the result to filename.
		/// </summary>
		public void SaveOverlay(string filename, System.Drawing.Bitmap bitmap) {
		OverlayImage overlay = new OverlayImage(bitmap);
		for(int i=0; i<edges.Count; i++){
            Segment segment = ((Blob)edges[i]).Diagonal();
            overlay.DrawSegment(segment);
		}
		overlay.Save(filename);
		}
	}
}
