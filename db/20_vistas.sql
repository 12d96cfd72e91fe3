-- SIC database: views read by the program (display-name columns quoted exactly as the C# reads them).
set search_path = dbo, public;

-- Purchase orders ----------------------------------------------------------------------------

create or replace view getordenescompra as
select o.cod_orden                                   as "Código Orden",
       e.nombre_fantasia                             as "Empresa",
       d.direccion                                   as "Dirección",
       coalesce(p.nombre_fantasia, o.razon_social_proveedor) as "Proveedor",
       o.fecha_compra                                as "Fecha de Compra",
       o.fecha_pago                                  as "Fecha de Pago",
       o.fecha_entrega                               as "Fecha de Entrega",
       o.subtotal                                    as "SubTotal",
       o.iva                                         as "Iva",
       o.total                                       as "Total",
       o.impresa                                     as "Impresa",
       o.anulada                                     as "Anulada",
       o.observacion                                 as "Observación",
       o.observacion_interna                         as "Observación Interna",
       o.nombre_usuario                              as "Generada por",
       a.nombre_usuario                              as "Aprobada por",
       a.fecha_aprobacion                            as "Fecha de Aprobación",
       (select max(f.cod_factura) from factura f where f.cod_orden = o.cod_orden) as "Código Factura"
from orden_compra o
join direccion d on d.cod_direccion = o.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join proveedor p on p.cod_proveedor = o.cod_proveedor
left join aprobada a on a.cod_orden = o.cod_orden;

-- header of the printed order (P_OrdenCompra2)
create or replace view getordenescompraprint as
select o.cod_orden                      as "Código Orden",
       a.cod_orden                      as "Código Orden Aprobada",
       o.anulada                        as "Anulada",
       o.impresa                        as "Impresa",
       e.cod_empresa                    as "Código Empresa",
       e.nombre_fantasia                as "Empresa",
       e.razon_social                   as "Razón Social Empresa",
       e.rut || '-' || e.dv             as "Rut Empresa",
       e.giro                           as "Giro Empresa",
       e.logo                           as "Logo",
       d.cod_direccion                  as "Código Dirección",
       d.direccion                      as "Dirección",
       c.comuna                         as "Comuna",
       d.ciudad                         as "Ciudad",
       d.telefono1                      as "Teléfono",
       d.contacto                       as "Contacto",
       d.email                          as "Email",
       o.cod_proveedor                  as "Código Proveedor",
       coalesce(p.nombre_fantasia, o.razon_social_proveedor) as "Proveedor",
       coalesce(p.razon_social, o.razon_social_proveedor)    as "Razón Social Proveedor",
       coalesce(p.rut || '-' || p.dv, o.rut_proveedor || '-' || o.dv_proveedor) as "Rut Proveedor",
       coalesce(nullif(o.direccion_proveedor, ''), p.direccion) as "Dirección Proveedor",
       p.comuna                         as "Comuna Proveedor",
       p.ciudad                         as "Ciudad Proveedor",
       p.telefono1                      as "Teléfono Proveedor",
       p.contacto                       as "Contacto Proveedor",
       p.email                          as "Email Proveedor",
       o.fecha_compra                   as "Fecha de Compra",
       o.fecha_pago                     as "Fecha de Pago",
       o.fecha_entrega                  as "Fecha de Entrega",
       o.nombre_fecha_entrega           as "Nombre Fecha Entrega",
       o.subtotal                       as "SubTotal",
       o.impuesto                       as "Impuesto",
       o.iva                            as "IVA",
       o.total                          as "Total",
       o.observacion                    as "Observación",
       o.nombre_usuario                 as "Generada por",
       a.nombre_usuario                 as "Aprobada por",
       a.fecha_aprobacion               as "Fecha de Aprobación"
from orden_compra o
join direccion d on d.cod_direccion = o.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join comuna c on c.cod_comuna = d.cod_comuna
left join proveedor p on p.cod_proveedor = o.cod_proveedor
left join aprobada a on a.cod_orden = o.cod_orden;

-- lines of the printed order
create or replace view getdetallesordenesprint as
select dp.cod_orden         as "Código Orden",
       dp.linea             as "Línea",
       dp.cod_producto      as "Código Producto",
       p.producto           as "Producto",
       dp.marca             as "Descripción o Marca",
       p.tamano             as "Tamaño",
       p.unidad_medida      as "Unidad Medida",
       dp.cantidad          as "Cantidad",
       dp.precio_unitario   as "Precio Unitario",
       dp.total_unitario    as "Total Precio",
       dp.embalaje          as "Embalaje",
       dp.unidades_embalaje as "Unidades Embalaje",
       dp.precio_granel     as "Precio Granel",
       dp.cantidad_granel   as "Cantidad Granel",
       p.impuesto           as "Impuesto"
from detalle_pedido dp
join producto p on p.cod_producto = dp.cod_producto;

-- order lines with their order (a product's purchases, G_DetalleProducto)
create or replace view getdetallesordenes as
select o.cod_orden            as "Código Orden",
       o.fecha_compra         as "Fecha de Compra",
       dp.cod_producto        as "Código Formato",
       p.producto             as "Producto",
       dp.marca               as "Identificación o Marca",
       p.tamano               as "Tamaño",
       p.unidad_medida        as "Unidad Medida",
       p.tipo_producto        as "Tipo Producto",
       dp.cantidad            as "Cantidad",
       dp.precio_unitario     as "Precio Unitario",
       dp.total_unitario      as "Total Producto",
       dp.precio_granel       as "Precio Granel",
       coalesce(pr.nombre_fantasia, o.razon_social_proveedor) as "Proveedor",
       e.nombre_fantasia      as "Empresa",
       d.direccion            as "Dirección",
       o.fecha_pago           as "Fecha de Pago",
       o.fecha_entrega        as "Fecha de Entrega/Retiro",
       o.observacion          as "Observación",
       o.observacion_interna  as "Observación Interna",
       a.cod_orden is not null as "Aprobada",
       o.anulada              as "Anulada"
from detalle_pedido dp
join orden_compra o on o.cod_orden = dp.cod_orden
join producto p on p.cod_producto = dp.cod_producto
join direccion d on d.cod_direccion = o.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join proveedor pr on pr.cod_proveedor = o.cod_proveedor
left join aprobada a on a.cod_orden = o.cod_orden;

-- last bulk price paid per material + derivado at an address (approved, not annulled orders),
-- with the average over all those purchases
create or replace view getultimospreciosgranel as
select distinct on (p.cod_material, p.cod_derivado, o.cod_direccion)
       p.cod_material         as "Código Material",
       p.cod_derivado         as "Código Derivado",
       o.cod_direccion        as "Código Dirección",
       dp.cod_producto        as "Código Formato",
       p.producto             as "Producto",
       dp.precio_granel       as "Precio Granel",
       round(avg(dp.precio_granel) over (partition by p.cod_material, p.cod_derivado, o.cod_direccion), 2)
                              as "Precio Granel Promedio",
       o.fecha_compra         as "Fecha de Compra",
       o.cod_orden            as "Código Orden"
from detalle_pedido dp
join orden_compra o on o.cod_orden = dp.cod_orden and not o.anulada
join aprobada a on a.cod_orden = o.cod_orden
join producto p on p.cod_producto = dp.cod_producto
where dp.precio_granel is not null
order by p.cod_material, p.cod_derivado, o.cod_direccion, o.fecha_compra desc, o.cod_orden desc;

-- approvals of orders (BD_Orden.getAprobaciones)
create or replace view getaprobaciones as
select a.cod_orden         as "Código de Orden",
       a.nombre_usuario    as "Aprobada por",
       a.fecha_aprobacion  as "Aprobada el",
       a.observacion       as "Observación",
       o.nombre_usuario    as "Generada por",
       o.total             as "Por un monto de (c/iva)",
       o.impresa           as "Impresa",
       o.anulada           as "Anulada"
from aprobada a
join orden_compra o on o.cod_orden = a.cod_orden;

-- prices paid in approved, non-annulled orders, one row per order line
create or replace view getlistadoprecios as
select o.cod_orden           as "Código Orden",
       o.fecha_compra        as "Fecha de Compra",
       dp.cod_producto       as "Código Formato",
       p.producto            as "Producto",
       dp.marca              as "Identificación o Marca",
       p.tamano              as "Tamaño",
       p.unidad_medida       as "Unidad Medida",
       dp.cantidad           as "Cantidad",
       dp.precio_unitario    as "Precio Unitario",
       dp.precio_granel      as "Precio Granel",
       coalesce(pr.nombre_fantasia, o.razon_social_proveedor) as "Proveedor",
       e.nombre_fantasia     as "Empresa",
       d.direccion           as "Dirección"
from detalle_pedido dp
join orden_compra o on o.cod_orden = dp.cod_orden and not o.anulada
join aprobada a on a.cod_orden = o.cod_orden
join producto p on p.cod_producto = dp.cod_producto
join direccion d on d.cod_direccion = o.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join proveedor pr on pr.cod_proveedor = o.cod_proveedor;

-- each price a supplier charged for a product and brand, from the first purchase at that price
create or replace view getlistadoprecios2 as
select "Código Formato", "Producto", "Identificación o Marca", "Tamaño", "Unidad Medida", "Proveedor",
       "Precio Unitario", min("Fecha de Compra") as "Fecha desde"
from getlistadoprecios
group by "Código Formato", "Producto", "Identificación o Marca", "Tamaño", "Unidad Medida", "Proveedor", "Precio Unitario";

-- the steps of each order: bought, goods received (first receipt; days late against the promised date),
-- payment due, invoice received. Egreso (payment voucher) and payment document dates: no payments here yet
create or replace view getcontroloc as
select o.cod_orden                                   as "Código Orden",
       coalesce(p.razon_social, o.razon_social_proveedor) as "Razón Social",
       o.fecha_compra                                as "Fecha de Compra",
       null::timestamp                               as "Fecha de Egreso",
       i.fecha                                       as "Fecha de Ingreso de Productos",
       greatest(coalesce(i.fecha, localtimestamp)::date - o.fecha_entrega::date, 0) as "Días Atraso Entrega",
       o.fecha_pago                                  as "Fecha de Pago Orden",
       (select max(f.fecha_recepcion) from factura f where f.cod_orden = o.cod_orden) as "Fecha de Recepción Factura",
       null::timestamp                               as "Fecha del Documento de Pago"
from orden_compra o
left join proveedor p on p.cod_proveedor = o.cod_proveedor
left join lateral (select min(en.fecha) as fecha from entrega en
                    where en.cod_orden = o.cod_orden and not en.anulada) i on true
where not o.anulada;

-- Companies, addresses, suppliers -------------------------------------------------------------

create or replace view getempresas as
select e.cod_empresa              as "Código Empresa",
       e.nombre_fantasia          as "Nombre Fantasía",
       e.razon_social             as "Razón Social",
       e.rut || '-' || e.dv       as "Rut Completo",
       e.giro                     as "Giro",
       e.facturadora_electronica  as "Facturadora Electrónica",
       e.vigente                  as "Vigente"   -- no logo here (like over bytea): BD_Empresa.getLogo reads the table
from empresa e;

create or replace view getdirecciones as
select d.cod_direccion   as "Código Dirección",
       e.cod_empresa     as "Código Empresa",
       e.nombre_fantasia as "Empresa",
       d.direccion       as "Dirección",
       c.comuna          as "Comuna",
       d.ciudad          as "Ciudad",
       d.telefono1       as "Teléfono1",
       d.telefono2       as "Teléfono2",
       d.fax             as "Fax",
       d.horario         as "Horario",
       d.contacto        as "Contacto",
       d.email           as "Email",
       d.gps             as "GPS",
       d.gsc             as "GSC",
       d.vigente         as "Vigente"
from direccion d
join empresa e on e.cod_empresa = d.cod_empresa
left join comuna c on c.cod_comuna = d.cod_comuna;

create or replace view getproveedores as
select p.cod_proveedor        as "Código Proveedor",
       p.nombre_fantasia      as "Nombre Fantasía",
       p.razon_social         as "Razón Social",
       p.rut                  as "Rut",
       p.dv                   as "Dv",
       p.rut || '-' || p.dv   as "Rut Completo",
       p.direccion            as "Dirección",
       p.comuna               as "Comuna",
       p.ciudad               as "Ciudad",
       p.telefono1            as "Teléfono",
       p.contacto             as "Contacto",
       p.email                as "Email",
       p.vigente              as "Vigente"
from proveedor p;

-- one row per delivery address of a supplier: its own, then each alternative one
create or replace view getproveedordireccion as
select p.cod_proveedor as "Código Proveedor", p.nombre_fantasia as "Nombre Fantasía",
       p.razon_social as "Razón Social", p.rut || '-' || p.dv as "Rut Completo",
       p.direccion as "Dirección", p.comuna as "Comuna", p.ciudad as "Ciudad",
       p.telefono1 as "Teléfono", p.contacto as "Contacto", p.email as "Email",
       false as "Dirección Alternativa", null::numeric(10,0) as "Código Dirección Alternativa",
       p.vigente as "Vigente"
from proveedor p
union all
select p.cod_proveedor, p.nombre_fantasia, p.razon_social, p.rut || '-' || p.dv,
       da.direccion, da.comuna, da.ciudad, da.telefono1, coalesce(da.contacto, p.contacto),
       coalesce(da.email, p.email), true, da.cod_direccion, p.vigente and da.vigente
from proveedor p
join direccion_alternativa da on da.cod_proveedor = p.cod_proveedor;

create or replace view getclientesucursal as
select c.cod_cliente          as "Código Cliente",
       c.rut || '-' || c.dv   as "Rut Cliente",
       c.razon_social         as "Cliente",
       c.giro                 as "Giro",
       s.cod_sucursal         as "Código Sucursal",
       s.sucursal             as "Sucursal",
       s.direccion            as "Dirección",
       s.comuna               as "Comuna",
       s.ciudad               as "Ciudad",
       s.telefono             as "Teléfono",
       s.contacto             as "Contacto",
       c.vigente and coalesce(s.vigente, true) as "Vigente"
from cliente c
left join sucursal_cliente s on s.cod_cliente = c.cod_cliente;

-- audit log
create or replace view getregistro as
select r.nombre_usuario   as "Nombre Usuario",
       u.nombre_completo  as "Nombre Completo",
       r.fecha_registro   as "Fecha Registro",
       r.seccion_afectada as "Sección Afectada",
       r.accion_realizada as "Acción Realizada",
       r.valor_original   as "Valor Original",
       r.valor_nuevo      as "Valor Nuevo"
from registro r
left join usuario u on u.nombre_usuario = r.nombre_usuario;

create or replace view datoscomunes.getcontribuyenteselectronicos as
select c.rut || '-' || c.dv   as "Rut",
       c.razon_social         as "Razón Social",
       c.email_intercambio    as "Email Intercambio"
from datoscomunes.contribuyente_electronico c;

-- Products ------------------------------------------------------------------------------------

create or replace view getproductomaterial as
select m.cod_material  as "Código Material",
       m.nombre        as "Nombre Material",
       m.descripcion   as "Descripción Material",
       m.sinonimo1     as "Sinonimo 1 Material",
       m.sinonimo2     as "Sinonimo 2 Material",
       m.clasificacion as "Clasificación Material",
       m.alimento      as "Material es alimento",
       m.impuesto      as "Impuesto Material",
       m.vigente       as "Material Vigente",
       m.vigente       as "Vigente"
from material m;

create or replace view getproductoderivado as
select d.cod_derivado  as "Código Derivado",
       d.cod_material  as "Código Material",
       d.nombre        as "Nombre Derivado",
       d.descripcion   as "Descripción Derivado",
       d.sinonimo1     as "Sinonimo 1 Derivado",
       d.sinonimo2     as "Sinonimo 2 Derivado",
       d.clasificacion as "Clasificación Derivado",
       d.impuesto      as "Impuesto Derivado",
       d.vigente       as "Derivado Vigente",
       d.vigente       as "Vigente"
from derivado d;

create or replace view getproductomaterialderivadoformato as
select p.cod_producto  as "Código Formato",
       p.cod_material  as "Código Material",
       p.cod_derivado  as "Código Derivado",
       p.producto      as "Producto",
       p.descripcion   as "Descripción Producto",
       p.tamano        as "Tamaño",
       p.unidad_medida as "Unidad Medida",
       p.sinonimo1     as "Sinonimo 1",
       p.sinonimo2     as "Sinonimo 2",
       p.tipo_producto as "Tipo Producto",
       p.peso_bruto    as "Peso Bruto",
       p.impuesto      as "Impuesto",
       p.cod_cookchill as "Código CookChill",
       p.alimenticio   as "Producto Alimenticio",
       p.vigente       as "Formato Vigente",
       m.vigente       as "Material Vigente",
       d.vigente       as "Derivado Vigente",
       p.vigente and m.vigente and coalesce(d.vigente, true) as "Vigente"
from producto p
join material m on m.cod_material = p.cod_material
left join derivado d on d.cod_derivado = p.cod_derivado;

-- products with their offers: one row per current offer, or one row with a null supplier
-- when no supplier offers the product
create or replace view getproductomaterialderivadoformatoofrece as
select p.cod_producto       as "Código Formato",
       p.cod_material       as "Código Material",
       p.cod_derivado       as "Código Derivado",
       p.cod_cookchill      as "Código Cookchill",
       o.cod_proveedor      as "Código Proveedor",
       p.producto           as "Producto",
       p.descripcion        as "Descripción Producto",
       o.marca              as "Identificación o Marca",
       p.tamano             as "Tamaño",
       p.unidad_medida      as "Unidad Medida",
       p.tipo_producto      as "Tipo Producto",
       o.precio             as "Precio",
       p.impuesto           as "Impuesto",
       o.embalaje           as "Embalaje",
       o.unidades_embalaje  as "Unidades Embalaje",
       pr.nombre_fantasia   as "Proveedor",
       m.vigente            as "Material Vigente",
       d.vigente            as "Derivado Vigente",
       p.vigente            as "Formato Vigente",
       p.vigente and m.vigente and coalesce(d.vigente, true) as "Vigente"
from producto p
join material m on m.cod_material = p.cod_material
left join derivado d on d.cod_derivado = p.cod_derivado
left join ofrece o on o.cod_producto = p.cod_producto and o.vigente
left join proveedor pr on pr.cod_proveedor = o.cod_proveedor;

create or replace view getofrece as
select p.cod_producto      as "Código Formato",
       p.producto          as "Producto",
       p.descripcion       as "Descripción Producto",
       p.tamano            as "Tamaño",
       p.unidad_medida     as "Unidad Medida",
       o.marca             as "Identificación o Marca",
       p.tipo_producto     as "Tipo Producto",
       o.precio            as "Precio",
       p.impuesto          as "Impuesto",
       o.embalaje          as "Embalaje",
       o.unidades_embalaje as "Unidades Embalaje",
       o.cod_proveedor     as "Código Proveedor",
       pr.nombre_fantasia  as "Proveedor",
       pr.direccion        as "Dirección Proveedor",
       pr.ciudad           as "Ciudad Proveedor",
       o.vigente           as "Ofrecimiento Vigente",
       p.vigente           as "Formato Vigente",
       pr.vigente          as "Proveedor Vigente",
       o.vigente and p.vigente and pr.vigente as "Vigente"
from ofrece o
join producto p on p.cod_producto = o.cod_producto
join proveedor pr on pr.cod_proveedor = o.cod_proveedor;

-- Warehouses, issues, inventory ---------------------------------------------------------------

create or replace view getbodegas as
select b.cod_bodega      as "Código Bodega",
       b.descripcion     as "Bodega",
       d.cod_direccion   as "Código Dirección",
       d.direccion       as "Dirección",
       e.cod_empresa     as "Código Empresa",
       e.nombre_fantasia as "Empresa",
       b.vigente         as "Vigente"
from bodega b
join direccion d on d.cod_direccion = b.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa;

-- issue search (G_Buscador4 Tipo.Despacho; its row opens G_Egreso3)
create or replace view getdespachos as
select s.cod_despacho       as "Código Egreso",
       s.fecha_egreso       as "Fecha Egreso",
       e.nombre_fantasia    as "Empresa",
       d.direccion          as "Dirección",
       b.descripcion        as "Bodega",
       s.proceso            as "Proceso",
       s.ruta               as "Ruta",
       s.rut_destino        as "Rut Destino",
       s.destino            as "Destino",
       s.direccion_destino  as "Dirección Destino",
       s.comuna_destino     as "Comuna Destino",
       s.chofer             as "Chofer",
       s.rut_chofer         as "Rut Chofer",
       s.patente            as "Patente Chofer",
       s.motivo             as "Motivo",
       s.nombre_usuario     as "Solicitado Por",
       s.fecha_desde        as "Fecha Desde",
       s.fecha_hasta        as "Fecha Hasta",
       s.fecha_solicitud    as "Fecha Solicitud",
       s.fecha_entrega      as "Fecha Entrega",
       s.anulado            as "Anulado",
       a.nombre_usuario     as "Aprobado por",
       a.fecha_aprobacion   as "Fecha de Aprobación",
       s.observacion        as "Observación",
       b.cod_bodega         as "Código Bodega",
       e.cod_empresa        as "Código Empresa"
from despacho s
join bodega b on b.cod_bodega = s.cod_bodega
join direccion d on d.cod_direccion = b.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join aprobado_despacho a on a.cod_despacho = s.cod_despacho;

create or replace view getdetalledespacho as
select dd.cod_despacho  as "Código Despacho",
       dd.linea         as "Línea",
       dd.cod_producto  as "Código Producto",
       p.producto       as "Producto",
       dd.marca         as "Identificación o Marca",
       dd.cantidad      as "Cantidad",
       p.tamano         as "Tamaño",
       p.unidad_medida  as "Unidad Medida"
from detalle_despacho dd
join producto p on p.cod_producto = dd.cod_producto;

-- header of the load summary (BD_Despacho.getProcesoTotalizado): column 5 is the company code
create or replace view getprocesototalizado as
select s.cod_despacho     as "Código Egreso",      -- 0
       s.fecha_egreso     as "Fecha Egreso",       -- 1
       b.descripcion      as "Bodega",             -- 2
       d.direccion        as "Dirección",          -- 3
       e.nombre_fantasia  as "Empresa",            -- 4
       e.cod_empresa      as "Código Empresa",     -- 5
       s.proceso          as "Proceso",
       s.ruta             as "Ruta",
       s.destino          as "Destino",
       s.chofer           as "Chofer",
       s.patente          as "Patente Chofer",
       s.nombre_usuario   as "Solicitado Por",
       a.nombre_usuario   as "Aprobado por",
       s.observacion      as "Observación"
from despacho s
join bodega b on b.cod_bodega = s.cod_bodega
join direccion d on d.cod_direccion = b.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join aprobado_despacho a on a.cod_despacho = s.cod_despacho;

-- load summary lines, one per issue and product; cod_despacho is a plain column so that
-- "... from dbo.getdetalletotalizadocarga dd where dd.cod_despacho=N and dd.cod_despacho in (...)" works
create or replace view getdetalletotalizadocarga as
select dd.cod_despacho,
       dd.cod_producto                          as "Código Producto",
       p.producto                               as "Producto",
       p.tamano                                 as "Tamaño",
       p.unidad_medida                          as "Unidad Medida",
       sum(dd.cantidad)                         as "Cantidad",
       round(sum(dd.cantidad) * case c.operando when '*' then p.tamano * c.factor
                                                when '/' then p.tamano / c.factor
                                                else p.tamano end, 2) as "Total Granel",
       coalesce(c.uni_unidad_medida, p.unidad_medida) as "Unidad Granel"
from detalle_despacho dd
join producto p on p.cod_producto = dd.cod_producto
left join conversion c on c.unidad_medida = p.unidad_medida
group by dd.cod_despacho, dd.cod_producto, p.producto, p.tamano, p.unidad_medida,
         c.operando, c.factor, c.uni_unidad_medida;

-- latest month of stock per warehouse and product; Saldo = Saldo Mes Anterior + Total Ingresado - Total Egresado
create or replace view getultimoinventario as
select distinct on (i.cod_bodega, i.cod_producto)
       i.cod_producto      as "Código Producto",
       p.producto          as "Producto",
       p.cod_material      as "Código Material",
       p.cod_derivado      as "Código Derivado",
       p.descripcion       as "Descripción Producto",
       p.sinonimo1         as "Sinonimo 1",
       p.sinonimo2         as "Sinonimo 2",
       p.tamano            as "Tamaño",
       p.unidad_medida     as "Unidad de Medida",
       (select o.embalaje from ofrece o where o.cod_producto = p.cod_producto
         order by o.vigente desc limit 1)          as "Embalaje",
       (select o.unidades_embalaje from ofrece o where o.cod_producto = p.cod_producto
         order by o.vigente desc limit 1)          as "Unidades x Embalaje",
       i.cod_bodega        as "Código Bodega",
       b.descripcion       as "Bodega",
       i.mes               as "Mes",
       i.anio              as "Año",
       i.ingreso           as "Total Ingresado",
       i.egreso            as "Total Egresado",
       i.cantidad          as "Saldo Mes Anterior",
       i.cantidad + i.ingreso - i.egreso as "Saldo",
       i.fecha             as "Fecha del Inventario",
       i.precio_unitario   as "Precio Unitario",
       round((i.cantidad + i.ingreso - i.egreso) * i.precio_unitario, 0) as "Total Precio"
from inventario i
join producto p on p.cod_producto = i.cod_producto
join bodega b on b.cod_bodega = i.cod_bodega
order by i.cod_bodega, i.cod_producto, i.anio desc, i.mes desc;

-- Goods receipts (ingresos de bodega) ---------------------------------------------------------

create or replace view getentregas as
select en.cod_entrega      as "Código Ingreso",
       en.cod_orden        as "Código Orden",
       b.descripcion       as "Bodega",
       e.nombre_fantasia   as "Empresa",
       d.direccion         as "Dirección",
       en.numero_guia      as "Número Guía",
       en.numero_factura   as "Número Factura",
       en.fecha            as "Fecha del Ingreso",
       en.nombre_usuario   as "Ingreso hecho por",
       en.observacion      as "Observación",
       case when en.anulada then 'Anulado' when a.cod_entrega is not null then 'Aprobado' else 'Pendiente' end as "Estado",
       b.cod_bodega        as "Código Bodega"
from entrega en
join bodega b on b.cod_bodega = en.cod_bodega
join direccion d on d.cod_direccion = b.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join aprobada_entrega a on a.cod_entrega = en.cod_entrega;

create or replace view getentregasaprobadas as
select en.cod_entrega      as "Código Ingreso",
       en.cod_orden        as "Código Orden",
       en.nombre_usuario   as "Recibido Por",
       en.fecha            as "Fecha",
       en.anulada          as "Anulada",
       en.cod_bodega       as "Código Bodega"
from entrega en
join aprobada_entrega a on a.cod_entrega = en.cod_entrega;

create or replace view getdetalleentrega as
select de.cod_entrega       as "Código Entrega",
       de.cod_producto      as "Código Producto",
       p.producto           as "Producto",
       p.tamano             as "Tamaño",
       p.unidad_medida      as "Unidad Medida",
       de.marca             as "Marca",
       de.cantidad          as "Cantidad",
       de.numero_lote       as "Lote",
       de.fecha_vencimiento as "Fecha Vencimiento",
       de.estado_aceptacion as "Estado"
from detalle_entrega de
join producto p on p.cod_producto = de.cod_producto;

-- ordered vs received (non-annulled receipts) per product of each approved, non-annulled order
create or replace view getdetalleproductosocingreso as
select o.cod_orden        as "Código Orden",
       dp.cod_producto    as "Código Producto",
       p.producto         as "Producto",
       min(dp.marca)      as "Marca",
       p.tamano           as "Tamaño",
       p.unidad_medida    as "Unidad Medida",
       sum(dp.cantidad)   as "Cantidad Pedida",
       coalesce(r.cantidad, 0) as "Cantidad Recibida",
       sum(dp.cantidad) - coalesce(r.cantidad, 0) as "Cantidad"
from orden_compra o
join aprobada a on a.cod_orden = o.cod_orden
join detalle_pedido dp on dp.cod_orden = o.cod_orden
join producto p on p.cod_producto = dp.cod_producto
left join lateral (select sum(de.cantidad) as cantidad from entrega en
                     join detalle_entrega de on de.cod_entrega = en.cod_entrega
                    where en.cod_orden = o.cod_orden and not en.anulada and de.cod_producto = dp.cod_producto) r on true
where not o.anulada
group by o.cod_orden, dp.cod_producto, p.producto, p.tamano, p.unidad_medida, r.cantidad;

-- lines still to receive (Diferencia > 0) or received in excess (< 0)
create or replace view getpendientesentrega as
select x."Código Orden", e.nombre_fantasia as "Empresa", d.direccion as "Dirección",
       coalesce(pr.nombre_fantasia, o.razon_social_proveedor) as "Proveedor",
       o.fecha_entrega as "Fecha Entrega", x."Código Producto", x."Producto", x."Marca",
       x."Cantidad Pedida", x."Cantidad Recibida", x."Cantidad" as "Diferencia"
from getdetalleproductosocingreso x
join orden_compra o on o.cod_orden = x."Código Orden"
join direccion d on d.cod_direccion = o.cod_direccion
join empresa e on e.cod_empresa = d.cod_empresa
left join proveedor pr on pr.cod_proveedor = o.cod_proveedor
where x."Cantidad" <> 0;
