using Allemex.Core;
using GalaSoft.MvvmLight;

namespace Allemex.Communication.VO.P8.A0551C426 {
}
