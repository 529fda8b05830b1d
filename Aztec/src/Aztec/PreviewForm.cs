/*
 * Shows a binary image in a modal window with red debug marks over it, either pixel points or line
 * segments. Each Show overload stores the image and one kind of overlay in the form's fields,
 * clears the other kind, sets the status text and opens the form as a dialog. The nested panel
 * reads those fields back from its owner form whenever it paints. The OK button hides the form,
 * which ends the dialog.
 */
namespace Aztec {
	using System;
	using System.Collections;
    using System.Windows.Forms;
    using System.Drawing;

	public class PreviewForm : Form {
        /// <summary>
        /// Declared as Panel but created as PreviewPanel; the constructor casts it to set Owner, so
        /// it must stay a PreviewPanel.
        /// </summary>
        protected Panel previewPanel = new PreviewPanel();
        protected Button okButton = new Button();
        protected Label statusLabel = new Label();
        /// <summary>
        /// Set to true by the OK button and back to false once a Show call returns.
        /// </summary>
        protected bool dismissed = false;
        protected SELTANIA.Vision.RImage image = null;
        protected Segment[] segments = null;
        protected ArrayList points = null;
        /// <summary>
        /// A single shared window that is reused for every debug display.
        /// </summary>
        public static PreviewForm SharedInstance = new PreviewForm();
        

		public PreviewForm(){
            SuspendLayout();
			((PreviewPanel)previewPanel).Owner = this;
            previewPanel.Location = new Point(6, 30);
			previewPanel.Name = Resources.Messages.o();
            previewPanel.Size = new Size(380, 400);
            okButton.Location = new Point(5, 464);
            okButton.Text = Resources.Messages.P();
            okButton.Size = new Size(70, 22);
            okButton.Click += new System.EventHandler(this.OkButtonClick);

            statusLabel.Location = new Point(85, 470);
            statusLabel.Size = new Size(300, 16);
            
            ClientSize = new Size(700, 500);
            Controls.AddRange(new Control[]{previewPanel, statusLabel, okButton});
			Text = Resources.Messages.p();
            ResumeLayout(false);
		}
        
        	public void Show(SELTANIA.Vision.RImage image0, Segment segment, string label){
		Show(image0, new Segment[]{segment}, label);
		}
        
        	/// <summary>
        	/// Showing segments clears any point overlay. ShowDialog blocks until OkButtonClick
        	/// hides the form, which is why dismissed is reset only after it returns.
        	/// </summary>
        	public void Show(SELTANIA.Vision.RImage image0, Segment[] lines, string label){
            image = image0;
            segments = lines;
            this.points = null;
            statusLabel.Text = label;
            // Together with the Manual start position, this places each dialog at the screen's
            // top-left corner instead of a default position.
            Location = new Point(0, 0);
            StartPosition = FormStartPosition.Manual;
            ShowDialog();
            dismissed = false;
			this.Refresh();

		}
		
		/// <summary>
		/// Showing points clears any segment overlay. This call also blocks until the dialog is
		/// hidden.
		/// </summary>
		public void Show(SELTANIA.Vision.RImage image0, ArrayList points, string label){
            image = image0;
            this.points = points;
            segments = null;
            statusLabel.Text = label;
            Location = new Point(0, 0);
            StartPosition = FormStartPosition.Manual;
            ShowDialog();
            dismissed = false;
            this.Refresh();
		}

		private void OkButtonClick(object sender, EventArgs e){
            dismissed = true;
            this.Hide();
		}

/// <summary>
/// Reads the owner's protected image, points and segments fields directly, which a nested class is
/// allowed to do.
/// </summary>
private class PreviewPanel : Panel{
        public PreviewForm Owner;
        protected override void OnPaint(PaintEventArgs pe){
            Graphics g = pe.Graphics;
            // Clears only the top-left 100×100 pixels before the image is drawn at the origin.
            g.FillRectangle(Brushes.White, new Rectangle(0, 0, 100,100));
			
            // The image is drawn unscaled at the origin, so anything past the panel's 380×400
            // bounds is clipped.
            if(Owner.image != null)
            	g.DrawImage(Owner.image.GetSource(), new PointF(0,0));
			if(Owner.points != null){
				for(int i=0; i<Owner.points.Count; i++){
					GridPoint point = (GridPoint) Owner.points[i];
					// Each point becomes one red pixel; coordinates are cut to whole pixels, so
					// 12.7 becomes 12.
					g.FillRectangle(Brushes.Red, 
					new Rectangle((int) point.X,(int) point.Y, 1, 1));
				}
			}
			if (Owner.segments != null) {
				for(int i=0; i<Owner.segments.GetLength(0); i++){
                    // Null entries in the segment array are skipped rather than drawn.
                    if (Owner.segments[i] != null)
						g.DrawLine(Pens.Red,
						(int)(Owner.segments[i].X1), 
						(int)(Owner.segments[i].Y1), 
						(int)(Owner.segments[i].X2), 
						(int)(Owner.segments[i].Y2));
				}
			}
           
        }
    }
		

	}
}
