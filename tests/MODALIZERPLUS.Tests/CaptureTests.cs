/*
 * Builds the DirectShow capture graph by hand. The single video input device feeds an encoder
 * created by CLSID, which feeds a FileWriter writing an .mpg file. The graph also gets a preview
 * branch and runs for about 300 ms. DCXFunctions.GetVideoPropsFromFile then reads the recording,
 * and the test checks its format, size, frame duration and frame count.
 */
using System;
using System.IO;
using System.Threading;
using DICOMCommon;
using DirectShowLib;
using rzdcxLib;
using Xunit;

namespace MODALIZERPLUS.Tests
{
    public class CaptureTests
    {
        /// <summary>
        /// FindPin with unconnected set to true and index 0 returns the first free pin in that
        /// direction and category. The assert turns a failed HRESULT into a test failure.
        /// </summary>
        static IPin Pin(ICaptureGraphBuilder2 builder, IBaseFilter filter, PinDirection direction, DsGuid category = null)
        {
            IPin pin;
            Assert.Equal(0, builder.FindPin(filter, direction, category, null, true, 0, out pin));
            return pin;
        }

        [Fact]
        public void StandInCameraGraphRecordsAnMpeg2FileThatTheVideoImportReads()
        {
            string file = Path.Combine(Dcmtk.NewFolder(), "capture.mpg");
            DsDevice camera = Assert.Single(DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice));
            Guid iid = typeof(IBaseFilter).GUID;
            object source;
            // Binding the moniker with the IBaseFilter IID gives the camera's source filter.
            camera.Mon.BindToObject(null, null, ref iid, out source);

            // The graph WebCamInteraction.CaptureVideo builds: camera, encoder, file writer.
            IFilterGraph2 graph = (IFilterGraph2)new FilterGraph();
            ICaptureGraphBuilder2 builder = (ICaptureGraphBuilder2)new CaptureGraphBuilder2();
            Assert.Equal(0, builder.SetFiltergraph(graph));
            IBaseFilter encoder = (IBaseFilter)Activator.CreateInstance(DsClass.GetTypeFromCLSID(new Guid("5F5AFF4A-2F7F-4279-88C2-CD88EB39D144")));
            FileWriter writer = new FileWriter();
            writer.SetFileName(file, null);
            foreach (IBaseFilter filter in new[] { (IBaseFilter)source, encoder, writer })
                Assert.Equal(0, graph.AddFilter(filter, ""));
            Assert.Equal(0, graph.Connect(Pin(builder, (IBaseFilter)source, PinDirection.Output, PinCategory.Capture), Pin(builder, encoder, PinDirection.Input)));
            Assert.Equal(0, graph.Connect(Pin(builder, encoder, PinDirection.Output), Pin(builder, writer, PinDirection.Input)));
            // A null intermediate and sink let the builder render the preview pin to its default
            // renderer.
            Assert.Equal(0, builder.RenderStream(PinCategory.Preview, MediaType.Video, source, null, null));

            Assert.Equal(0, ((IMediaControl)graph).Run());
            Thread.Sleep(300);
            Assert.Equal(0, ((IMediaControl)graph).StopWhenReady());

            string error;
            ENCAPSULATED_VIDEO_PROPS props = DCXFunctions.GetVideoPropsFromFile(file, out error);
            Assert.Equal("", error);
            Assert.Equal(VIDEO_FORMAT.MPEG2_AT_MAIN_LEVEL, props.VideoFormat);
            // 320 by 240 pixels at 40 ms per frame, which is 25 frames a second.
            Assert.Equal(new short[] { 320, 240, 40 }, new[] { props.width, props.Height, props.FrameDurationMiliSec });
            // The 300 ms sleep alone gives 7.5 frames at 40 ms each, so the lower bound of 8
            // counts on Run and StopWhenReady adding at least one more.
            Assert.InRange(props.NumberOfFrames, 8, 100); // one each 40 ms of the run
        }
    }
}
