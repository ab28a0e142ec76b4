/*
 * Generates QR code images with ZXing and turns them into Unity textures, sprites or PNG files.
 * Encode yields a flat Color32 array, and CreatQR_texture, CreatQR_sprite and BaoChun each copy it
 * into a new 256×256 texture, skipping text of one character or less. GenerateQRCode2 works
 * differently: it builds a ZXing bit matrix inside Loom.RunAsync, paints a texture from it in a
 * Loom.QueueOnMainThread callback and passes that texture to the caller's callback. BaoChun names
 * its PNG after the static Lastresult, so that value has to be set before saving.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using UnityEngine.UI;

public class ErWeiMaZhuanHuan : MonoBehaviour
{
    /// <summary>
    /// Shared by all callers; BaoChun uses whatever value it holds at save time as the PNG file
    /// name.
    /// </summary>
    public static string Lastresult = "";

    // Start is called before the first frame update
    void Start()
    {
        
       
    }
    /// <summary>
    /// Returns the QR image as one Color32 per pixel for the requested size. SetPixels32 needs that
    /// length to match the target texture, so each caller passes the texture's own width and
    /// height.
    /// </summary>
    public static Color32[] Encode(string textForEncoding,int width,int height)
    {
        
        var writer = new BarcodeWriter
        { 
            //格式
            Format = BarcodeFormat.QR_CODE,
            //格式配置项
            Options = new ZXing.QrCode.QrCodeEncodingOptions
            {
                Height = height,
                Width = width
            }
        };

        return writer.Write(textForEncoding);

    }
    /// <summary>
    /// 生成textureQR
    /// </summary>
    /// <param name="message">二维码传入数据</param>
    /// <returns></returns>
    public static Texture2D CreatQR_texture(string message)
    {
        Texture2D encoded = new Texture2D(256, 256);//二维码大小

        // Text of length 0 or 1 only logs and skips encoding, but the untouched texture is still
        // returned to the caller.
        if (message.Length > 1)
        {
            var color32 = Encode(message, encoded.width, encoded.height);
            encoded.SetPixels32(color32);//传入格式化颜色数
            encoded.Apply();
        }
        else
        {
            Debug.Log("生成二维码失败");
        }
        return encoded;
    }
    /// <summary>
    /// 生成spriteQR
    /// </summary>
    /// <param name="message">二维码传入数据</param>
    /// <returns></returns>
    public static Sprite CreatQR_sprite(string message)
    {
        Texture2D encoded = new Texture2D(256, 256);//二维码大小

        // Same length check as CreatQR_texture. The sprite is built even when encoding was
        // skipped, and its pivot (0, 0) is the bottom-left corner.
        if (message.Length > 1)
        {
            var color32 = Encode(message, encoded.width, encoded.height);
            encoded.SetPixels32(color32);//传入格式化颜色数
            encoded.Apply();

        }
        else
        {
            Debug.Log("生成二维码失败");
        }
        return Sprite.Create(encoded, new Rect(0, 0, encoded.width, encoded.height), new Vector2(0, 0));
    }


    /// <summary>
    /// 保存二维码到本地文件夹
    /// </summary>
    /// <param name="message"></param>
    public static void BaoChun(string message)
    {
        Texture2D encoded = new Texture2D(256, 256);//二维码大小

        // Unlike the two creators, a rejected text returns here with nothing written to disk.
        if (message.Length > 1)
        {
            var color32 = Encode(message, encoded.width, encoded.height);
            encoded.SetPixels32(color32);//传入格式化颜色数
            encoded.Apply();

        }
        else
        {
            Debug.Log("生成二维码失败");
            return;
        }

        //将图片保存至保存至Assets/TwoDimensionCode下
        try
        {
            // EncodeToPNG returns its own byte array, so destroying the texture right after keeps
            // the image bytes intact.
            byte[] encodedPng = encoded.EncodeToPNG();
            Destroy(encoded);
            // On Android the file goes to persistentDataPath. Elsewhere it goes under
            // Assets/TwoDimensionCode, which must already exist; otherwise WriteAllBytes throws
            // and the catch below only logs the error.
            if (Application.platform == RuntimePlatform.Android)//判断无力层
            {
                System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + Lastresult + ".png", encodedPng);
                print(Application.persistentDataPath);//可以显示图片的路径
            }
            else
            {
                System.IO.File.WriteAllBytes(Application.dataPath + "/TwoDimensionCode/" + Lastresult + ".png", encodedPng);


            }
            print("save ok");
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public static void GenerateQRCode2(string _qrcodeText, int _width, int _height, Action<Texture2D> _OnGenerateQRCode)
    {
        string qrcodeText = _qrcodeText;
        int width = _width;
        int height = _height;
        Action<Texture2D> OnGenerateQRCode = _OnGenerateQRCode;

        // A null text skips all work and calls back at once with null, on the calling thread.
        if (qrcodeText != null)
        {
            Loom.RunAsync(() =>
            {
                try
                {
                    MultiFormatWriter writer = new MultiFormatWriter();
                    var hintDict = new System.Collections.Generic.Dictionary<EncodeHintType, object>();
                    // 设定字符编码
                    hintDict.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
                    // 去边框
                    hintDict.Add(EncodeHintType.MARGIN, 1);
                    // UTF-8 lets non-ASCII text be encoded, the margin hint keeps the quiet zone
                    // one module wide, and level M selects medium error correction.
                    hintDict.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.M);
                    var bitMatrix = writer.encode(qrcodeText, ZXing.BarcodeFormat.QR_CODE, width , height , hintDict);
                    // w and h come from the matrix itself, so the texture gets exactly one pixel
                    // per matrix cell.
                    var w = bitMatrix.Width;
                    var h = bitMatrix.Height;

                    var color32 = Encode(qrcodeText, width, height);
                    // Unity textures may only be created and changed on the main thread, so all
                    // painting is queued there.
                    Loom.QueueOnMainThread(() =>
                    {
                        Texture2D texture = new Texture2D(w, h);
                        for (int i = 0; i < h; i++)
                        {
                            for (int j = 0; j < w; j++)
                            {
                                // Set cells become black and clear cells white. Unity's texture
                                // origin is the bottom-left corner, so row i counts up from the
                                // bottom.
                                if (bitMatrix[i, j])
                                {
                                    texture.SetPixel(j, i, UnityEngine.Color.black);
                                }
                                else
                                {
                                    texture.SetPixel(j, i, UnityEngine.Color.white);
                                }
                            }
                        }
                        texture.Apply();

                        if (OnGenerateQRCode != null)
                        {
                            OnGenerateQRCode(texture);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // On any failure the exception is logged on the main thread and the callback
                    // is never invoked, so a caller waiting on it gets no signal.
                    Loom.QueueOnMainThread(() =>
                    {
                        UnityEngine.Debug.Log("QRCodeHelper::GenerateQRCode - Exception : " + ex);
                    });
                }
            });
        }
        else
        {
            if (OnGenerateQRCode != null)
            {
                OnGenerateQRCode(null);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
