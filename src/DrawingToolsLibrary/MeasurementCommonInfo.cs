/*
 * Bundles what all measurement tools share: a graphic handler that GraphicHandlerFactory builds
 * from the WinForms flag and a container object, plus the image manipulator, the owning
 * ToolsHandler and the USRegionView list. The container and its GDI handler are reached through
 * the graphic handler. The copy constructor copies references only, so a copy draws through the
 * same handler and sees the same region list.
 */
using DICOMIZERInterfaces;
using DICOMViewLibrary;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrawingToolsLibrary
{
    public class MeasurementCommonInfo
    {
        IGraphicHandler iGraphicHandler;
        public ImageManipulator iImageManipulator;        
        public ToolsHandler iToolsHandler;
        public List<USRegionView> iUSRegions;

        /// <summary>
        /// Ако е true - това е показано с Winforms приложение, ако е false - с WPF приложение
        /// </summary>
        public bool IsWinForms;

        public IContainer iContainer
        {
            get
            {
                return iGraphicHandler.iContainer;
            }
        }
        /// <summary>
        /// Goes through iContainer, so it needs a graphic handler whose container is set.
        /// </summary>
        public GDIHandler GDI
        {
            get
            {
                return iContainer.gdi;
            }
        }
        public IGraphicHandler GraphicHandler
        {
            get
            {
                return iGraphicHandler;
            }
        }

        public MeasurementCommonInfo(bool isWinForms, object ContainerSource,  List < USRegionView> pUSRegion, ImageManipulator pImageManipulator,ToolsHandler pToolsHandler, MouseEventHandler parentMouseUp = null, MouseEventHandler parentMouseMove = null)

        {
            // Only the graphic handler is built here; the other arguments are stored as given, so
            // later changes to the caller's region list are seen through iUSRegions.
            iGraphicHandler = GraphicHandlerFactory.CreateGraphicHandler(isWinForms, ContainerSource, parentMouseUp,parentMouseMove);
            iImageManipulator = pImageManipulator;            
            iToolsHandler = pToolsHandler;
            this.IsWinForms = isWinForms;
            iUSRegions = pUSRegion;            
        }
        public MeasurementCommonInfo(MeasurementCommonInfo fromMCI)
        {
            iGraphicHandler = fromMCI.iGraphicHandler;
            iImageManipulator = fromMCI.iImageManipulator;            
            iToolsHandler = fromMCI.iToolsHandler;
            IsWinForms = fromMCI.IsWinForms;
            iUSRegions = fromMCI.iUSRegions;

        }
    }
}
