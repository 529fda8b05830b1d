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
		/// bull must hold at least one element, and its elements must be Blob. The first element gives
		/// the angle and width, and the last gives the opposite corner.
		/// </summary>
		public BoundingQuad(ArrayList bull)
		{	
			edges = bull;
            Blob topLeft = (Blob) bull[0];
            Blob bottomRight = (Blob)bull[bull.Count - 1];
			
            double ty = topLeft.Diagonal().Angle() - 90;

			baseAngle = ty;
			
            double r = topLeft.Width();
            // Turns the width r into x and y offsets along the angle of the first segment less 90
            // degrees. corner2 and corner4 are these offsets applied in opposite directions from
            // corner1 and corner3, rounded to whole pixels.
            double ln = r * System.Math.Cos(Degrees.ToRadians(ty));
            double lm = r * System.Math.Sin(Degrees.ToRadians(ty));

			corner1 = topLeft.TopLeft;
            corner2 = new GridPoint(System.Math.Round(corner1.X - lm), System.Math.Round(corner1.Y + ln));

            corner3 = bottomRight.BottomRight;
            corner4 = new GridPoint(System.Math.Round(corner3.X + lm), System.Math.Round(corner3.Y - ln));
		}
		
		public ArrayList GetSegmentList(){
		ArrayList li = new ArrayList();
		
		for(int i=0; i<edges.Count; i++){
            Blob m = (Blob)edges[i];
            li.Add((object)m.Diagonal());
		}
		
		return li;
		}
		
        public Segment[] GetSegments() {
            Segment[] li = new Segment[edges.Count];
 
            for (int i = 0; i < edges.Count; i++) {
                Blob m = (Blob)edges[i];
            li[i] = m.Diagonal();
		}
		return li;
		}
		
        public double FirstEdgeLength() {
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
		/// Draws every edge segment over img1 and writes the result to filename.
		/// </summary>
		public void SaveOverlay(string filename, System.Drawing.Bitmap img1) {
		OverlayImage li = new OverlayImage(img1);
		for(int i=0; i<edges.Count; i++){
            Segment rCircle = ((Blob)edges[i]).Diagonal();
            li.DrawSegment(rCircle);
		}
		li.Save(filename);
		}
	}
}
